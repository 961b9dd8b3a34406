/// <summary>
/// What a switch tells its listeners, handed to their OnSwitchMessage.
/// </summary>
public class SwitchMessage
{
	public enum Message
	{
		Clicked
	}

	public Message message;
	public string text;
}
