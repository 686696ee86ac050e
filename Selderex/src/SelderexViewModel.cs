/*
 * Base view model giving pages overridable appearing and disappearing hooks.
 */
using GalaSoft.MvvmLight;
namespace Selderex
{
  public class SelderexViewModel : ViewModelBase
  {
    public virtual void OnAppearing()
    {
    }

    public virtual void OnDisappearing()
    {
    }
  }
}
