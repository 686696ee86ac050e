/*
 * A radio group contract whose checked button id can be read and set.
 */
namespace Selderex.Droid
{
	public interface ICheckableRadioGroup
	{
		int CheckedButtonId { get; set; }
	}
}
