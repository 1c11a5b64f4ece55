/// <summary>
/// One inventory entry: a type ID fixed at construction and a count that starts at 1.
/// </summary>
public class Item
{
	public Item(string typeID)
	{
		this.typeID = typeID;
		amount = 1;
	}
	public string typeID { get; private set; }
	public int amount;
}
