/// <summary>
/// State that survives scene loads, kept in GlobalSaver under SaveKey.
/// </summary>
public interface ISavable
{
	object GetSaveData();
	void SetLoadData(object loadData);
	string SaveKey();
}
