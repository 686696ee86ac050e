using CommonServiceLocator;

namespace Selderex.Droid.Helpers
{
	/// <summary>
	/// Hands out the container's view models to screens that are not built by the container.
	/// </summary>
	public class ViewModelLocator
	{
		public static ViewModelLocator Instance { get; } = new ViewModelLocator();

		public MainViewModel ViewModel => ServiceLocator.Current.GetInstance<MainViewModel>();
	}
}
