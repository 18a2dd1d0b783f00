/*
 * Shows the user's selected lobby icon on a button image: once services are ready, and again on
 * each enable while they are ready, it looks up the icon's tile file and loads it as a sprite
 * asynchronously.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RSG;
using Services;
using UnityEngine.UI;

public class AccountInfoButtonController : UIController {
    public Image ItemImage;

    private string fileName = string.Empty;
    
    // Use this for initialization
    IEnumerator Start()
    {
        yield return new WaitForServiceInitialization();

        SetButtonImage();
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    void OnEnable() {
        if (GlobalServiceLocator.IsReady) {
            SetButtonImage();
        }
    }

    private void SetButtonImage() {
        int iconId = GlobalServiceLocator.UserService.Selections.lobbyIcon;
        LobbyIcon lobbyIcon = GlobalServiceLocator.CustomizationService.GetLobbyIconData(iconId);
        fileName = lobbyIcon.TileFile;

        ItemImage.type = Image.Type.Simple;
        ItemImage.preserveAspect = false;

        // The sprite arrives later, so the image may be gone by then; a null image or null sprite
        // leaves the current sprite as it is.
        CreateSprite(fileName).Then(sprite => {
            if (ItemImage != null && sprite != null) {
                ItemImage.sprite = sprite;
            }
        });
    }
}
