/*
 * Tests of several game-model pieces: which targets each target behavior accepts, three-way tag
 * matching, loading rules from XML with draw checks, the eager and lazy enumerable helpers,
 * inventory counts and server-flag change reports. Each test builds its own objects, so no state
 * carries from one test to the next.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using RSG.Promises;
using Xunit;
using static PlayerTag;
using static RoleTag;

public class ModelTests
{
    // Each case "words:T/F" starts from night 2, a night-ability role (faction 1) with one use and a live
    // target of faction 2, applies the words and expects the result.
    [Theory]
    [InlineData("", ":T, blocked:F, dead:F, deferred night1:F, deferred:T, fma:F, fma moon:T, nouses:F, day:F, day dayrole:T")]
    [InlineData("Doctor", "self:T, self nouses:F, nouses:T, day dayrole:F")]
    [InlineData("Jailor", "fixed:T, fixed night1:F, :F, day dayrole nouses:T, day dayrole self:F")]
    [InlineData("Jester", "dead voter:T, dead:F, voter:F")]
    [InlineData("GuardianAngel", "goal tdead:T, :F, goal nouses:F")]
    [InlineData("Trapper", "ready:T, ready self:F, set self:T, set:F")]
    [InlineData("Necromancer", "tdead:T, :F, tdead cleaned:F, tdead restful:F, self necro:T")]
    [InlineData("Retributionist", "tdead same:T, tdead:F, tdead same stoned:F, tdead same offline:F")]
    [InlineData("DeadToAlive", "dead:T, :F, dead tdead:F, dead nouses:F")]
    [InlineData("Medusa", "self:T, self nouses:F, :F, necro nouses:T, necro same:F")]
    public void IsValidAbilityTarget(string behavior, string cases)
    {
        // The behavior name plus "TargetBehavior" is looked up by reflection in the assembly that
        // defines TargetBehavior, so the empty name asks for the type named plain TargetBehavior;
        // an unknown name makes GetType return null and CreateInstance throw.
        var b = (TargetBehavior)Activator.CreateInstance(typeof(TargetBehavior).Assembly.GetType(behavior + "TargetBehavior"));
        foreach (var c in cases.Split(", "))
        {
            // Game, player and target are rebuilt for every case, so words from one case never
            // leak into the next; with no words (":T" for the plain behavior) this setup alone
            // must be a valid target.
            var game = new GameState { Phase = GamePhase.Night, NightNumber = 2 };
            var p = new Player { Position = 1, AbilitiesRemaining = 1, CurrentRole = new Role { Faction = 1 } };
            var t = new Player { Position = 2, CurrentRole = new Role { Faction = 2 } };
            p.CurrentRole.Tags.Set(NightAbility);
            // The range drops the trailing ":T" or ":F", and RemoveEmptyEntries turns ":T" into no
            // words at all. Words apply left to right, which matters once "self" has run.
            foreach (var w in c[..^2].Split(' ', StringSplitOptions.RemoveEmptyEntries))
                switch (w)
                {
                    case "blocked": p.Tags.Set(RoleBlocked); break;
                    case "dead": p.IsAlive = false; break;
                    case "deferred": p.CurrentRole.Tags.Set(DeferredAbilityUse); break;
                    case "night1": game.NightNumber = 1; break;
                    case "fma": p.Tags.Set(FullmoonAttack); break;
                    case "moon": game.Tags.Set(GameTag.FullMoon); break;
                    case "nouses": p.AbilitiesRemaining = 0; break;
                    case "day": game.Phase = GamePhase.Day; break;
                    case "dayrole": p.CurrentRole.Tags.Set(DayAbility); break;
                    // From here on t is p itself, so later target words such as "tdead" or "same"
                    // change the acting player.
                    case "self": t = p; break;
                    // Uses whatever t is at this point, so in "day dayrole self" the target is p.
                    case "fixed": p.FixedTarget = t; break;
                    case "voter": p.NonInnocentVoters.Add(t.Position); break;
                    case "goal": p.GoalTarget = t; break;
                    case "ready": p.Tags.Set(TrapReady); break;
                    case "set": p.Tags.Set(TrapSet); break;
                    case "necro": p.Tags.Set(Necronomicon); break;
                    // Marks the target dead both ways, by the flag and by the Dead tag.
                    case "tdead": t.IsAlive = false; t.Tags.Set(Dead); break;
                    case "cleaned": t.Tags.Set(Cleaned); break;
                    case "stoned": t.Tags.Set(Stoned); break;
                    case "restful": t.CurrentRole.Tags.Set(RestfulDead); break;
                    case "same": t.CurrentRole.Faction = 1; break;
                    case "offline": t.IsConnected = false; break;
                    // An unknown word throws, so a typo in the case data fails the test instead of
                    // being ignored.
                    default: throw new ArgumentException(w);
                }
            // The expected result comes from the last character, and the message names both
            // behavior and case to show which one failed.
            Assert.True(b.IsValidAbilityTarget(game, p, t) == c.EndsWith('T'), behavior + ": " + c);
        }
    }

    [Fact]
    public void MatchesNeedsAllSomeOfAnyAndNoneOfNone()
    {
        var tags = new TagSet<PlayerTag>();
        tags.Set(Dead);
        tags.Set(Cleaned);
        // The first array must all be present, the second needs at least one present, the third
        // must all be absent; null skips that check.
        Assert.True(tags.Matches(new[] { Dead, Cleaned }, null, new[] { Stoned }));
        Assert.False(tags.Matches(new[] { Dead, Stoned }, null, null));
        Assert.True(tags.Matches(null, new[] { Stoned, Cleaned }, null));
        Assert.False(tags.Matches(null, new[] { Stoned }, null));
        // An empty any-of array passes just like null, so it is no requirement.
        Assert.True(tags.Matches(null, new PlayerTag[0], null));
        Assert.False(tags.Matches(null, null, new[] { Cleaned }));
    }

    [Fact]
    public void IsDrawOnLoadedRules()
    {
        var doc = new XmlDocument();
        // Group 9 is marked as a draw and group 1 is not.
        doc.LoadXml(@"<GameRules><Roles><Role id=""1"" name=""Sheriff"" faction=""1"" tags=""NightAbility""/>
<Role id=""2"" name=""Jester"" faction=""3"" tags=""DayAbility IndependentWinCondition""/></Roles>
<WinningGroups><WinningGroup id=""1"" isDraw=""false""/><WinningGroup id=""9"" isDraw=""true""/></WinningGroups></GameRules>");
        var service = new GameRulesService();
        service.Load(doc);
        var rules = service.GetGameRules();
        Assert.Equal(("Sheriff", 1), (rules.Roles[1].Name, rules.Roles[1].Faction));
        Assert.True(rules.IsDraw(9, 1));
        // With the same group 9, passing 2 instead of 1 gives false, so the result depends on both
        // arguments and not on the group alone.
        Assert.False(rules.IsDraw(9, 2));
        Assert.False(rules.IsDraw(1, 1));
    }

    [Fact]
    public void EachRunsAtOnceAndLazyEachAsEnumerated()
    {
        var seen = new List<string>();
        // Each runs the action at once; the index overload counts from 0, giving "c0" and "d1".
        new[] { "a", "b" }.Each(x => seen.Add(x));
        new[] { "c", "d" }.Each((x, i) => seen.Add(x + i));
        var lazy = new[] { "e" }.LazyEach(x => seen.Add(x));
        // LazyEach has not run yet, because nothing has enumerated its result.
        Assert.Equal(new[] { "a", "b", "c0", "d1" }, seen);
        // Enumerating lazy here runs the action, which is why "e" appears at seen[4] only after
        // this line.
        Assert.Equal(new[] { "e" }, lazy);
        Assert.Equal("e", seen[4]);
    }

    [Fact]
    public void InventoryRemoveStopsAtZeroAndUntouchedTypeIsNull()
    {
        var inv = new UserInventory();
        var pet = UserItemType.Pet;
        // A type that was never added gives null, not an empty collection.
        Assert.Null(inv.GetItems(pet));
        inv.AddItem(pet, 5, 3);
        inv.RemoveItem(pet, 5, 2);
        Assert.Equal(1, inv.GetOwnedCountOfItem(pet, 5));
        // Removing 3 when only 1 is left stops the count at 0 rather than -2.
        inv.RemoveItem(pet, 5, 3);
        Assert.Equal(0, inv.GetOwnedCountOfItem(pet, 5));
        Assert.False(inv.OwnsItem(pet, 5));
    }

    [Fact]
    public void ServerFlagsReportOnlyNewAndChanged()
    {
        var flags = new UserServerFlags();
        var seen = new List<(int, bool)>();
        flags.OnServerFlagChanged = (i, v) => seen.Add((i, v));
        // The first call reports both new indexes: (0, true) and (1, false).
        flags.SetFlags(new List<bool> { true, false });
        // Index 0 is unchanged and is not reported; index 1 turns true and the new index 2 is
        // reported.
        flags.SetFlags(new List<bool> { true, true, false });
        Assert.Equal(new[] { (0, true), (1, false), (1, true), (2, false) }, seen);
        Assert.True(flags.CheckFlag(1));
        // An index past the end of the list reads as false.
        Assert.False(flags.CheckFlag(7));
    }
}
