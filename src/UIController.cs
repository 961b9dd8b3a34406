/// <summary>
/// Yes or No result of a dialog, and the callback type that receives it.
/// </summary>
public class UIController
{
	public enum DialogResult
	{
		Yes,
		No
	}

	public delegate void DialogResultDelegate(DialogResult result);
}
