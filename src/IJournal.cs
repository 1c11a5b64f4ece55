/// <summary>
/// A pane of the journal, shown by its tab.
/// </summary>
public interface IJournal
{
	void SetVisible(bool visible);
}
