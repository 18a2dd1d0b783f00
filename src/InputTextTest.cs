using UnityEngine;
using UnityEngine.UI;

public class InputTextTest : MonoBehaviour
{
    public Button submitClickButton;

    // Start is called before the first frame update
    void Start()
    {
        // The listener disables the button after the first click, so it logs at most once.
        submitClickButton.onClick.AddListener(() =>
        {
            Debug.Log("IT ACTUALLY WORKED");
            submitClickButton.enabled = false;
        });
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
