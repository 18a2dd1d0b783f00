/*
 * Keeps an account panel's name and two currency labels in step with the user service. After
 * services initialize it subscribes to the user-information and currency events and fills the
 * labels once; re-enabling refreshes them, and destruction unsubscribes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RSG;
using Services;
using UnityEngine.UI;

public class AccountInfoController : UIController {

    public TMPro.TextMeshProUGUI accountNameLabel;
    public TMPro.TextMeshProUGUI paidCurrencyLabel;
    public TMPro.TextMeshProUGUI freeCurrencyLabel;

    public Button lobbyIconButton;

    // Use this for initialization
    IEnumerator Start()
    {
        yield return new WaitForServiceInitialization();

        GlobalServiceLocator.UserService.OnUserInformationChanged     += HandleOnUserInformationChanged;
        GlobalServiceLocator.UserService.OnCurrencyUpdated            += HandleOnCurrencyUpdated;

        // The subscriptions above cover later changes; this call fills the labels from the data
        // already present.
        HandleOnUserInformationChanged(GlobalServiceLocator.UserService.UserInfo);

    }

    void OnEnable() {
        if(GlobalServiceLocator.IsReady) {
            HandleOnUserInformationChanged(GlobalServiceLocator.UserService.UserInfo);
        }
    }

    void OnDestroy() {
        GlobalServiceLocator.UserService.OnUserInformationChanged     -= HandleOnUserInformationChanged;
        GlobalServiceLocator.UserService.OnCurrencyUpdated            -= HandleOnCurrencyUpdated;
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Routes each currency to its label: MeritPoints to the free label and TownPoints to the paid
    /// label; any other type only logs a warning.
    /// </summary>
    private void HandleOnCurrencyUpdated(CurrencyType currencyType, int currencyAmount) {
        switch(currencyType) {
        case CurrencyType.MeritPoints:
            freeCurrencyLabel.SetText(currencyAmount.ToString());
            break;
        case CurrencyType.TownPoints:
            paidCurrencyLabel.SetText(currencyAmount.ToString());
            break;
        default:
            Debug.LogWarningFormat("Unrecognized currencyType: {0}", currencyType);
            break;
        }
    }

    private void HandleOnUserInformationChanged(UserInformation info) {

        // Returns before touching any label when the username is null, so the currency totals are
        // not read in that case.
        if (info.Username == null) {
            return;
        }

        // Handle Coins
        freeCurrencyLabel.SetText(info.CurrencyTotal[CurrencyType.MeritPoints].ToString());
        paidCurrencyLabel.SetText(info.CurrencyTotal[CurrencyType.TownPoints].ToString());

        accountNameLabel.SetText(info.Username);
    }

}
