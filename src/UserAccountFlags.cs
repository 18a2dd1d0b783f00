/*
 * Models account ownership flags in two forms: four booleans with matching integer ids, and a list
 * of UserAccountFlag objects. Each object pairs an id with owned state and the platform it applies
 * to. UserAccountFlagsList turns the boolean form into the list form.
 */
using System.Collections.Generic;
using UnityEngine;

public class UserAccountFlag
{
    protected int id_;
    protected bool isOwned_;
    protected UserAccountFlagPlatform userAccountFlagPlatform_;

    public UserAccountFlag(int id, bool isOwned, UserAccountFlagPlatform userAccountFlagPlatform)
    {
        id_ = id;
        isOwned_ = isOwned;
        userAccountFlagPlatform_ = userAccountFlagPlatform;
    }

    public int Id
    {
        get { return id_; }
        set { id_ = value; }
    }
    public bool IsOwned
    {
        get { return isOwned_; }
        set { isOwned_ = value; }
    }
    public UserAccountFlagPlatform UserAccountFlagPlatformAvailability
    {
        get { return userAccountFlagPlatform_; }
        set { userAccountFlagPlatform_ = value; }
    }
}

public class UserAccountFlags
{
    public bool OwnsSteam;
    public bool OwnsCoven;
    public bool OwnsWebPremium;
    public bool OwnsMobilePremium;

    /// <summary>
    /// These ids are the values UserAccountFlagsList stores in each UserAccountFlag's Id.
    /// </summary>
    public const int OWNS_WEB_PREMIUM    = 1;
    public const int OWNS_COVEN          = 2;
    public const int OWNS_STEAM          = 3;
    public const int OWNS_MOBILE_PREMIUM = 5;

    public UserAccountFlags() { }
}

public class UserAccountFlagsList
{
    protected List<UserAccountFlag> flags_ = new List<UserAccountFlag>();

    public UserAccountFlagsList(UserAccountFlags flags)
    {
        flags_.Clear();

        // The list is always built in this order: steam, coven, web premium, mobile premium. Each
        // entry has a fixed platform, and the steam flag is tagged Web.
        UserAccountFlag item_OWNS_STEAM = new UserAccountFlag(UserAccountFlags.OWNS_STEAM,
            flags.OwnsSteam, UserAccountFlagPlatform.Web);

        UserAccountFlag item_OWNS_COVEN = new UserAccountFlag(UserAccountFlags.OWNS_COVEN,
            flags.OwnsCoven, UserAccountFlagPlatform.Both);

        UserAccountFlag item_OWNS_WEB_PREMIUM = new UserAccountFlag(UserAccountFlags.OWNS_WEB_PREMIUM,
            flags.OwnsWebPremium, UserAccountFlagPlatform.Web);

        UserAccountFlag item_OWNS_MOBILE_PREMIUM = new UserAccountFlag(UserAccountFlags.OWNS_MOBILE_PREMIUM,
           flags.OwnsMobilePremium, UserAccountFlagPlatform.Mobile);

        flags_.Add(item_OWNS_STEAM);
        flags_.Add(item_OWNS_COVEN);
        flags_.Add(item_OWNS_WEB_PREMIUM);
        flags_.Add(item_OWNS_MOBILE_PREMIUM);
    }

    
    /// <summary>
    /// The setter replaces the whole list, so the four entries built by the constructor are not
    /// kept.
    /// </summary>
    public List<UserAccountFlag> Flags
    {
        get { return flags_; }
        set { flags_ = value; }
    }
}
