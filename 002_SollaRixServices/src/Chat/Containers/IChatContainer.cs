namespace SollaRix.Services.Chat.Containers
{
	/// <summary>
	/// Marker for the chat containers. It has no members; chat handlers use it as a type
	/// constraint only.
	/// </summary>
	public interface IChatContainer
	{
	}
}
