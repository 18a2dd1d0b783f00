/*
 * Loads taunt definitions from an XML document into an id-keyed dictionary and serves them by id
 * or as a list. Each taunt's per-phase positions are converted from design-pixel coordinates to
 * world units as they are read. TauntData holds the parsed fields, and TauntItem pairs one with a
 * Player and a quantity.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using BMG;
using UnityEngine;

public abstract class ITauntService : ILoaded<XmlDocument>
{
    public abstract void Load(XmlDocument xmlDoc);
    public abstract TauntData GetTauntData(int id);
    public abstract List<TauntData> GetTauntData();
}

public class TauntService : ITauntService
{
    Dictionary<int, TauntData> taunts;
    /// <summary>
    /// Maps the lower-case "phase" attribute values to TauntPhase; PositionData elements with any
    /// other phase are skipped.
    /// </summary>
    Dictionary<string, TauntPhase> phaseMap = new Dictionary<string, TauntPhase>{
                  {"day", TauntPhase.Day},
                  {"night", TauntPhase.Night},
                  {"dead", TauntPhase.Dead}
     };
    IServiceLogger Logger;
    /// <summary>
    /// Design space is 3000 by 1600 pixels, and WorldVectorFromDesignCoordinates centres its output
    /// on that space.
    /// </summary>
    Vector2 designResolution_ = new Vector2(3000, 1600);

    public TauntService(IServiceLogger logger)
    {
        taunts = new Dictionary<int, TauntData>();
        Logger = logger;
        // Logging is switched on for whatever logger is passed in, overriding its previous
        // setting.
        Logger.IsEnabled = true;
    }

    public override void Load(XmlDocument xmlDoc)
    {
        // The dictionary is cleared before parsing, so a throw partway through leaves only the
        // taunts added so far.
        taunts.Clear();
        var tauntNodes = xmlDoc.SelectNodes("/Taunts/Taunt");
        foreach (XmlNode node in tauntNodes)
        {
            var tauntData = new TauntData();
            // A missing child element makes the indexer return null, so reading InnerText throws.
            // A failed TryParse leaves the field at 0.
            Int32.TryParse(node["id"].InnerText, out tauntData.Id);
            tauntData.Path = node["File"].InnerText;
            tauntData.SoundFile = node["SoundFile"].InnerText;
            tauntData.Name = node["Name"].InnerText;
            Int32.TryParse(node["RemoveCharacterAt"].InnerText, out tauntData.RemoveCharacterFrame);
            Int32.TryParse(node["TargetAllowed"].InnerText, out tauntData.TargetAllowed);
            Int32.TryParse(node["TimeAllowed"].InnerText, out tauntData.TimeAllowed);

            XmlNodeList posNodeList = node.SelectNodes("PositionData");

            foreach (XmlElement posNode in posNodeList)
            {
                if (posNode.HasAttribute("phase"))
                {
                    string key = posNode.Attributes["phase"].Value;
                    if (phaseMap.ContainsKey(key))
                    {
                        var positions = new List<TauntData.PositionInfo>();
                        XmlNodeList posInfos = posNode.SelectNodes("Position");
                        foreach (XmlNode posInfo in posInfos)
                        {
                            var pos = new TauntData.PositionInfo();
                            // Convert.ToSingle parses with the current culture and throws
                            // FormatException on text that is not a number.
                            pos.Position = WorldVectorFromDesignCoordinates(Convert.ToSingle(posInfo["X"].InnerText),
                                                                            Convert.ToSingle(posInfo["Y"].InnerText));
                            pos.Scale = new Vector2(Convert.ToSingle(posInfo["ScaleX"].InnerText),
                                                    Convert.ToSingle(posInfo["ScaleY"].InnerText));
                            positions.Add(pos);
                        }
                        // A second PositionData with the same phase in one taunt makes Add throw
                        // ArgumentException.
                        tauntData.Positions.Add(phaseMap[key], positions);
                    }
                }
            }
            Logger.LogFormat("Adding taunt id {0}", tauntData.Id);
            // A duplicate id throws ArgumentException here and stops the load.
            taunts.Add(tauntData.Id, tauntData);
        }
        Logger.LogFormat("{0} Taunts Loaded", taunts.Count);

    }

    public override TauntData GetTauntData(int id)
    {
        // An unknown id throws KeyNotFoundException.
        return taunts[id];
    }

    public override List<TauntData> GetTauntData()
    {
        // Returns a new list, so callers can change it without touching the dictionary.
        return new List<TauntData>(taunts.Values);
    }

    /// <summary>
    /// Shifts the origin to the centre, flips y so it grows upward, and divides by 100. For
    /// example, (1500, 800) maps to (0, 0, 1) and (3000, 0) maps to (15, 8, 1). z is always 1.
    /// </summary>
    private Vector3 WorldVectorFromDesignCoordinates(float x, float y)
    {
        return new Vector3((x - (designResolution_.x / 2)) / 100,
                                              (designResolution_.y - y - (designResolution_.y / 2)) / 100,
                       1f);
    }
}

public class TauntData
{
    public int Id;
    public string Path;
    public string Name;
    public string SoundFile;
    public int TargetAllowed;
    public int TimeAllowed;
    public int RemoveCharacterFrame;
    public Dictionary<TauntPhase, List<PositionInfo>> Positions = new Dictionary<TauntPhase, List<PositionInfo>>();

    public TauntData()
    {
    }

    public bool IsDayTaunt()
    {
        // A TimeAllowed of 3 counts as both day and night. A value of 0, which is also what a
        // failed parse leaves, counts as neither.
        return TimeAllowed == 1 || TimeAllowed == 3;
    }

    public bool IsNightTaunt()
    {
        return TimeAllowed == 2 || TimeAllowed == 3;
    }

    public class PositionInfo
    {
        public Vector3 Position;
        public Vector2 Scale;
    }
}

public class TauntItem
{
    public Player target;
    public TauntData data;
    public int quantity;
}
