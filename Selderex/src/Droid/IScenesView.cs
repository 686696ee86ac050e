using System.Threading.Tasks;

namespace Selderex.Droid
{
	/// <summary>
	/// Saves and recalls DALI scenes.
	/// </summary>
	public interface IScenesView : IBaseDisconnectableView
	{
		Task SaveScene(int commandOrdinal);

		Task RecallScene(int commandOrdinal);
	}
}
