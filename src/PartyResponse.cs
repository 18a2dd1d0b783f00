/// <summary>
/// The two replies in a party exchange: Accept or Decline.
/// </summary>
public enum PartyResponse
{
    Accept,
    Decline
}
