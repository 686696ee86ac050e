/*
 * A dialog for typing one lux value. The entry is prefilled with LuxValue and clamped to 0..65535
 * as the user types. OK stores the parsed value in LuxValue, or 0 if the entry is empty, and
 * Cancel leaves LuxValue as it was. Both buttons dismiss the dialog. When the fragment pauses, it
 * hands itself to the host activity's HandleDialogClose, which reads LuxValue.
 */
using System;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Content;
using Android.Text;
using CommonServiceLocator;
using Selderex.Data;

namespace Selderex.Droid
{
	public class SetLuxAtDeskDialogFragment : Android.Support.V4.App.DialogFragment, ISetLuxAtDeskView
	{
		/// <summary>
		/// The class name, used as the tag when the dialog is shown.
		/// </summary>
		public static readonly string FragmentTag = typeof (SetLuxAtDeskDialogFragment).Name;

		private EditText luxValueEntry;

		public ushort LuxValue { get; set; }

		public static SetLuxAtDeskDialogFragment NewInstance (ushort luxLevel)
		{
			return new SetLuxAtDeskDialogFragment (luxLevel);
		}

		/// <summary>
		/// Only this constructor prefills the value. An instance built with the parameterless
		/// constructor starts with LuxValue 0.
		/// </summary>
		public SetLuxAtDeskDialogFragment (ushort luxLevel)
		{
			this.LuxValue = luxLevel;
		}

		/// <summary>
		/// Used by the system when it rebuilds the dialog.
		/// </summary>
		public SetLuxAtDeskDialogFragment ()
		{
		}

		public override Dialog OnCreateDialog (Bundle savedInstanceState)
		{
			Dialog dialog = base.OnCreateDialog (savedInstanceState);
			// The title bar is removed; the layout supplies its own titleLabel.
			dialog.Window.RequestFeature (WindowFeatures.NoTitle);
			return dialog;
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate (Resource.Layout.dialog_SetLuxAtDesk, container, false);
			this.InitializeViews (view);
			return view;
		}

		public override void OnPause ()
		{
			// The host is told about the close only if it implements DialogCloseListener.
			if (this.ViewContext is DialogCloseListener listener)
			{
				listener.HandleDialogClose (this);
			}
			base.OnPause ();
		}

		private void InitializeViews (View view)
		{
			var viewModel = ServiceLocator.Current.GetInstance<MainViewModel> ();

			var titleLabel = view.FindViewById<TextView> (Resource.Id.titleLabel);
			titleLabel.Text = Localization.Current.EnterLux;

			this.luxValueEntry = view.FindViewById<EditText> (Resource.Id.valueEntry);
			this.luxValueEntry.InputType = InputTypes.ClassNumber;
			this.luxValueEntry.Text = $"{this.LuxValue}";
			// Puts the cursor at the end so typing appends to the prefilled value.
			this.luxValueEntry.SetSelection (this.luxValueEntry.Text.Length);
			this.luxValueEntry.Hint = "1...65535";
			this.luxValueEntry.TextChanged += this.OnTextChanged;
			this.luxValueEntry.ShowKeyboard ();

			Button btnOk = view.FindViewById<Button> (Resource.Id.btnOk);
			Button btnCancel = view.FindViewById<Button> (Resource.Id.btnCancel);

			btnOk.Text = Localization.Current.Ok;
			btnCancel.Text = Localization.Current.Cancel;

			btnOk.Click += this.OnButtonClick;
			btnCancel.Click += this.OnButtonClick;
		}

		private void OnTextChanged(object sender, TextChangedEventArgs args)
		{
			var input = sender as EditText;
			if (input == null)
			{
				return;
			}

			// The handler is detached while Text is rewritten, because setting Text raises
			// TextChanged again and would re-enter this handler.
			this.luxValueEntry.TextChanged -= this.OnTextChanged;
			if(!String.IsNullOrWhiteSpace(input.Text))
			{
				// The number class lets only digits through, so a failed parse means too long for
				// Int32; that counts as the maximum.
				var inputNumber = Int32.TryParse(input.Text, out var parsed) ? parsed : ushort.MaxValue;
				// Clamps the value to the ushort range, so "70000" becomes "65535". Rewriting also
				// drops leading zeros, so "007" becomes "7".
				if (inputNumber > ushort.MaxValue)
				{
					inputNumber = ushort.MaxValue;
				}
				else if (inputNumber < 0)
				{
					inputNumber = 0;
				}
				input.Text = inputNumber.ToString();
				input.SetSelection (input.Text.Length);
			}
			this.luxValueEntry.TextChanged += this.OnTextChanged;
		}

		private void OnButtonClick (object sender, EventArgs args)
		{
			var btn = sender as Button;
			var id = btn.Id;

			switch (id)
			{
			case Resource.Id.btnOk:
				if (String.IsNullOrWhiteSpace (this.luxValueEntry.Text))
				{
					this.LuxValue = 0;
				}
				else
				{
					// Parse cannot overflow here, because OnTextChanged has already clamped the
					// text to at most 65535.
					var inputValue = UInt16.Parse (this.luxValueEntry.Text);
					if(inputValue < 1)
					{
						this.LuxValue = 0;
					}
					else
					{
						this.LuxValue = inputValue;
					}
				}
				break;
			case Resource.Id.btnCancel:
				break;
			}
			// Both buttons dismiss the dialog. Dismissing removes the fragment, and its OnPause
			// reports LuxValue to the host.
			this.Dismiss ();
		}

		public void FinishView ()
		{
			this.Dismiss ();
		}

		public Context ViewContext
		{
			get
			{
				// The hosting activity, which is null when the fragment is not attached.
				return this.Activity;
			}
		}
	}
}
