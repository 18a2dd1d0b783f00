using System.Collections.Generic;

public class UserInventory
{
	private Dictionary<UserItemType, Dictionary<int, int>> Items = new Dictionary<UserItemType, Dictionary<int, int>>();

    /// <summary>
    /// Reading a missing type creates and stores an empty dictionary for it.
    /// </summary>
    public Dictionary<int, int> this[UserItemType key]
    {
        get
        {
            if (!Items.ContainsKey(key))
                Items.Add(key, new Dictionary<int, int>());
            return Items[key];
        }

        set
        {
            Items[key] = value;
        }
    }

    public bool OwnsItem(UserItemType key, int id)
    {
		int quantity = GetOwnedCountOfItem(key, id);
		return quantity > 0;
	}
	
	public int GetOwnedCountOfItem(UserItemType key, int id)
	{
		int quantity = this[key].GetValue(id);
		return quantity;
	}

    public void AddItem(UserItemType key, int id, int numberToAdd = 1)
    {
        int quantity = this[key].GetValue(id);

        this[key][id] = quantity + numberToAdd;
    }

	/// <summary>
	/// Reads Items directly, so a type never touched through the indexer throws
	/// KeyNotFoundException. Each call lowers the count by quanity, not below zero, and a count at
	/// or below zero is left unchanged.
	/// </summary>
	public void RemoveItem(UserItemType key, int id, int quanity = 1) 
	{
		int count = Items[key].GetValue(id);
		if (count <= 0)
			return;
		Items[key][id] = System.Math.Max(count - quanity, 0);
	}

	/// <summary>
	/// Returns null for a type never touched, where the indexer would create one.
	/// </summary>
	public Dictionary<int, int> GetItems(UserItemType key) {
		
		if (Items.ContainsKey(key)) {
			return Items[key];
		}
		return null;
	}
}
