/*
 * Checks the end-game chat and the system-command debug panel against the test server. Open logs
 * alice in, broadcasts a three-member party and waits for the end-game data. It then builds a
 * ChatController wired to an EndGameChatController and waits until alice's own join notice is
 * logged. Each chat test pushes further server lines and compares the log with text built from
 * Line and Notice.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EndGameChatTests
{
    /// <summary>
    /// Alice is at position 4 with the display name Alicia; bob is at 2 as Bobby, and carol is at 3
    /// as Cora.
    /// </summary>
    const string Party = "EndGameData {\"PartyMemberList\":[{\"Position\":4,\"OriginalName\":\"Alicia\",\"AccountName\":\"alice\"},"
        + "{\"Position\":2,\"OriginalName\":\"Bobby\",\"AccountName\":\"bob\"},{\"Position\":3,\"OriginalName\":\"Cora\",\"AccountName\":\"carol\"}]}";

    /// <summary>
    /// Join and leave notices put the account name, in bold, in place of %x%, while chat lines use
    /// the original name.
    /// </summary>
    static string Notice(string key, string name) => GlobalServiceLocator.LocalizationService.GetLocalizedString(key).Replace("%x%", "<b>" + name + "</b>");

    /// <summary>
    /// Each log entry is wrapped in a style tag and ends with a newline.
    /// </summary>
    static string Line(string style, string text) => "<style=\"" + style + "\">" + text + "</style>\n";

    /// <summary>Alice logged in, the end-game party pushed, then the chat panel opened.</summary>
    static TestScene Open(out ChatController chat)
    {
        var scene = new TestScene(withServer: true);
        PlayerPrefs.SetString("Login.Username", "alice");
        PlayerPrefs.SetString("Login.Password", "secret");
        scene.Boot();
        scene.Until(() => GlobalServiceLocator.UserService.UserInfo.Username == "alice");
        scene.Server.Broadcast(Party);
        scene.Until(() => GlobalServiceLocator.GameService.ActiveEndGameData != null);
        var go = new GameObject("EndGameChat");
        var c = chat = go.AddComponent<ChatController>();
        chat.inputField = FirstScene.Child<TMP_InputField>(go, "Input");
        chat.sendButton = FirstScene.Child<Button>(go, "Send");
        chat.log = FirstScene.Child<TextMeshProUGUI>(go, "Log");
        go.AddComponent<EndGameChatController>().chatController = chat;
        scene.Until(() => c.log.text.Contains(Notice("GUI_END_GAME_HAS_JOINED", "alice")));
        return scene;
    }

    [Fact]
    public void PartyChatJoinsLeavesAndTypedTextComeBack()
    {
        using var scene = Open(out var chat);
        scene.Server.Broadcast("AfterGameChat {\"Position\":2,\"Message\":\"gg\"}");
        scene.Server.Broadcast("EndGamePartyMemberStatus {\"Position\":3,\"Status\":1}");
        scene.Server.Broadcast("EndGamePartyMemberStatus {\"Position\":2,\"Status\":0}");
        var expected = Line("server", Notice("GUI_END_GAME_HAS_JOINED", "alice")) + Line("user", "<b>Bobby:</b> gg")
            + Line("server", Notice("GUI_END_GAME_HAS_LEFT", "carol")) + Line("server", Notice("GUI_END_GAME_HAS_JOINED", "bob"));
        // Server lines arrive asynchronously, so the test waits for the full length before
        // comparing whole texts. Status 1 at position 3 logs carol leaving, and status 0 at
        // position 2 logs bob joining.
        scene.Until(() => chat.log.text.Length >= expected.Length);
        Assert.Equal(expected, chat.log.text);

        // Submitting in the field and clicking Send both post the typed text as Alicia. The server
        // line is checked for the Send case, and the field ends up empty.
        chat.inputField.onSubmit.Invoke("hello all");
        chat.inputField.text = "bye";
        chat.sendButton.onClick.Invoke();
        scene.Until(() => chat.log.text.Contains("<b>Alicia:</b> bye"));
        Assert.Contains("<b>Alicia:</b> hello all", chat.log.text);
        Assert.Contains("ChatMessage {\"Message\":\"bye\"}", scene.Server.Received);
        Assert.Equal("", chat.inputField.text);
    }

    [Fact]
    public void StatusForAPositionOutsideThePartyChangesNothing()
    {
        using var scene = Open(out var chat);
        var before = chat.log.text;
        scene.Server.Broadcast("EndGamePartyMemberStatus {\"Position\":7,\"Status\":1}");
        // Once the later marker line is logged, the status for position 7 sent before it has been
        // handled and added nothing.
        scene.Server.Broadcast("AfterGameChat {\"Position\":2,\"Message\":\"marker\"}");
        scene.Until(() => chat.log.text.Contains("marker"));
        Assert.Equal(before + Line("user", "<b>Bobby:</b> marker"), chat.log.text);
    }

    [Fact]
    public void SystemCommandPanelListsTheRulesRolesAndSendsTheSelectedOne()
    {
        using var scene = new TestScene(withServer: true).Boot();
        var rules = new System.Xml.XmlDocument();
        rules.LoadXml("<GameRules><Roles><Role id='1' name='Sheriff' faction='1' tags=''/><Role id='2' name='Doctor' faction='1' tags=''/>"
            + "<Role id='5' name='Jester' faction='2' tags=''/></Roles><WinningGroups/></GameRules>");
        GlobalServiceLocator.GameRulesService.Load(rules);
        var panel = new GameObject("Debug").AddComponent<DebugPanelSystemCommandController>();
        panel.RoleDropdown = panel.gameObject.AddComponent<Dropdown>();
        // The dropdown lists the roles in the order of the rules document.
        scene.Until(() => panel.RoleDropdown.options.Count == 3);
        Assert.Equal(new List<string> { "Sheriff", "Doctor", "Jester" }, panel.RoleDropdown.options.ConvertAll(o => o.text));

        // Index 2 selects Jester. The role command then carries Value "2", the dropdown index,
        // rather than Jester's id 5.
        panel.RoleDropdown.value = 2;
        panel.HandleClickSetRole();
        panel.HandleClickResetCauldronCooldown();
        // The test waits for the cauldron command, sent second, before checking the role command.
        scene.Until(() => scene.Server.Received.Contains("SystemCommand {\"Command\":1,\"Value\":\"1\"}"));
        Assert.Contains("SystemCommand {\"Command\":0,\"Value\":\"2\"}", scene.Server.Received);
    }
}
