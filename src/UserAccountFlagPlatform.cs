/// <summary>
/// Which platform an account flag applies to: Web, Mobile or Both.
/// </summary>
public enum UserAccountFlagPlatform
{
    Web,
    Mobile,
    Both
}
