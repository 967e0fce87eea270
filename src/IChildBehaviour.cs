/// <summary>
/// Declares one method: a jump that takes a callback action.
/// </summary>
public interface IChildBehaviour {
	void Jump(System.Action callback);
}
