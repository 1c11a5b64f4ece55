/// <summary>
/// Runtime quest record whose data slot QuestContainer keeps as a boxed int step.
/// </summary>
public class Quest 
{
	public bool completed;
	public string id;
	public object data;

	public override string ToString()
	{
		return string.Format("id: {0}\ndata: {1}\ncompleted: {2}", id, data, completed);
	}
}
