/*
 * Received as the EndGameData message; GameService stores it as ActiveEndGameData.
 */
using System.Collections.Generic;

public class EndGameData
{
    public List<EndGamePartyMember> PartyMemberList = new List<EndGamePartyMember>();
}
