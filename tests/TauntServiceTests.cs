/*
 * Loads two taunts from XML through the ILoaded<XmlDocument> interface and checks the parsed
 * fields, whether each taunt counts as a day or a night taunt, and the positions kept for each
 * phase. The service is cast back to TauntService to reach the GetTauntData lookups.
 */
using System.Xml;
using BMG;
using Xunit;

public class TauntServiceTests
{
    const string Xml = @"<Taunts>
  <Taunt><id>1</id><File>Taunts/Wave</File><SoundFile>Sound/Wave</SoundFile><Name>Wave</Name>
    <RemoveCharacterAt>4</RemoveCharacterAt><TargetAllowed>1</TargetAllowed><TimeAllowed>1</TimeAllowed>
    <PositionData phase=""day""><Position><X>1500</X><Y>800</Y><ScaleX>1</ScaleX><ScaleY>2</ScaleY></Position></PositionData>
    <PositionData><Position><X>0</X><Y>0</Y><ScaleX>1</ScaleX><ScaleY>1</ScaleY></Position></PositionData>
  </Taunt>
  <Taunt><id>2</id><File>Taunts/Boo</File><SoundFile>Sound/Boo</SoundFile><Name>Boo</Name>
    <RemoveCharacterAt>0</RemoveCharacterAt><TargetAllowed>0</TargetAllowed><TimeAllowed>2</TimeAllowed>
    <PositionData phase=""night""><Position><X>3000</X><Y>0</Y><ScaleX>0.5</ScaleX><ScaleY>0.5</ScaleY></Position></PositionData>
  </Taunt>
</Taunts>";

    [Fact]
    public void LoadReadsTauntsRulesAndWorldPositions()
    {
        var doc = new XmlDocument();
        doc.LoadXml(Xml);
        ILoaded<XmlDocument> service = new TauntService(new ServiceLogger("Taunts"));
        service.Load(doc);
        var taunts = (TauntService)service;

        var wave = taunts.GetTauntData(1);
        Assert.Equal("Taunts/Wave", wave.Path);
        Assert.Equal("Sound/Wave", wave.SoundFile);
        Assert.Equal(4, wave.RemoveCharacterFrame);
        Assert.True(wave.IsDayTaunt());
        Assert.False(wave.IsNightTaunt());
        // Wave has two PositionData elements but only one phase entry holding one position; the
        // element without a phase attribute adds no entry.
        var day = Assert.Single(Assert.Single(wave.Positions).Value);
        Assert.Equal(TauntPhase.Day, Assert.Single(wave.Positions).Key);
        Assert.Equal((0f, 0f, 1f), (day.Position.x, day.Position.y, day.Position.z));
        Assert.Equal(2f, day.Scale.y);

        var boo = taunts.GetTauntData(2);
        // Boo has only night position data and is a night taunt only.
        Assert.True(boo.IsNightTaunt() && !boo.IsDayTaunt());
        var night = Assert.Single(boo.Positions[TauntPhase.Night]);
        Assert.Equal((15f, 8f), (night.Position.x, night.Position.y));
        // The lookup without an id returns every loaded taunt, here 2.
        Assert.Equal(2, taunts.GetTauntData().Count);
    }
}
