/*
 * Debug panel component that sends system commands through the chat service. Once services are
 * ready, it fills a dropdown with role names from the game rules. Its two click handlers send
 * either a set-role command or a cauldron cooldown reset.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class DebugPanelSystemCommandController : MonoBehaviour {
    public Dropdown RoleDropdown;

    IEnumerator Start() {
        yield return new WaitForServiceInitialization();

        var roles = GlobalServiceLocator.GameRulesService.GetGameRules().Roles;
        var roleNames = new List<string>();
        // Names are added in the order the rules collection enumerates its pairs, so each dropdown
        // index follows that order.
        foreach (var role in roles) roleNames.Add(role.Value.Name);
        RoleDropdown.AddOptions(roleNames);
    }

    public void HandleClickSetRole() {
        // The argument is the selected dropdown index as a string. For example, the third entry
        // sends "2".
        GlobalServiceLocator.ChatService.SendSystemCommand(Client.SystemCommandId.SetRole, RoleDropdown.value.ToString());
    }

    public void HandleClickResetCauldronCooldown() {
        Debug.Log("HandleClickResetCauldronCooldown");
        GlobalServiceLocator.ChatService.SendSystemCommand(Client.SystemCommandId.ResetCauldronCooldown, "1");
    }
}
