/*
 * A single line of radio buttons laid out in a percent-based relative layout, which enforces one
 * checked button within the line by itself. Each added RadioButton is hooked so that checking it
 * reports to GroupCheckedChange, unchecks its siblings and is remembered. RadioGroupMultiline
 * stacks several of these lines and uses the event and the Enabled setter to keep only one button
 * checked across all of them.
 */
using System;
using Android.Content;
using Android.Support.Percent;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Selderex.Droid
{
    public class RadioGroupLine : PercentRelativeLayout, ICheckableRadioGroup
    {
        // 'No radio button selected' value
        public const int Undefined = -1;

        /// <summary>
        /// Starts with an empty handler, so Invoke never meets a null delegate even with no
        /// subscribers.
        /// </summary>
        public event Action<RadioGroupLine, RadioButton> GroupCheckedChange = (group, radio) => { };

        public bool IsGroupChecked { get; set; }
        private int LastCheckedRadioButtonId = Undefined;

        /// <summary>
        /// The getter returns the Id of the first checked child, or Undefined if none is checked.
        /// The setter only checks the matching button; the siblings are then unchecked by
        /// OnCheckedChange.
        /// </summary>
        public int CheckedButtonId
        {
            get
            {
                for (int i = 0; i < ChildCount; i++)
                {
                    if (GetChildAt(i) is RadioButton radioButton)
                    {
                        if (radioButton.Checked)
                        {
                            return radioButton.Id;
                        }
                    }
                }

                return Undefined;
            }
            set
            {
                for (int i = 0; i < ChildCount; i++)
                {
                    if (GetChildAt(i) is RadioButton radioButton)
                    {
                        if (radioButton.Id == value)
                        {
                            radioButton.Checked = true;
                        }
                    }
                }
            }
        }

        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }

            // Disabling the line also unchecks every button in it. Enabling it does not restore
            // any check; RestoreCheck does that.
            set
            {
                base.Enabled = value;
                if (!Enabled)
                {
                    DisableAll();
                }
            }
        }

        public RadioGroupLine(Context context) : base(context)
        {
        }

        public RadioGroupLine(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Re-enables the line and re-checks the last remembered button. That check raises
        /// GroupCheckedChange again, just as a user tap would.
        /// </summary>
        public void RestoreCheck()
        {
            Enabled = true;
            if (LastCheckedRadioButtonId != Undefined)
            {
                FindViewById<RadioButton>(LastCheckedRadioButtonId).Checked = true;
            }
        }

        /// <summary>
        /// Only RadioButtons placed directly in this layout are hooked; buttons nested deeper are
        /// not tracked.
        /// </summary>
        public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
        {
            base.AddView(child, index, @params);

            if (child is RadioButton radioButton)
            {
                radioButton.CheckedChange += OnCheckedChange;
            }
        }

        public void ClearCheck()
        {
            IsGroupChecked = false;
        }

        public void DisableAll()
        {
            for (int i = 0; i < ChildCount; i++)
            {
                if (GetChildAt(i) is RadioButton radioButton)
                {
                    radioButton.Checked = false;
                }
            }
        }

        private void DisableOtherButtons(int checkedButtonId)
        {
            for (int i = 0; i < ChildCount; i++)
            {
                if (GetChildAt(i) is RadioButton radioButton)
                {
                    if (radioButton.Id != checkedButtonId)
                    { 
                        radioButton.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Uncheck events, including the ones caused by DisableOtherButtons, are ignored. Listeners
        /// are told before the siblings are cleared.
        /// </summary>
        private void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs args)
        {
            RadioButton radioButton = sender as RadioButton;
            if (args.IsChecked)
            {
                GroupCheckedChange.Invoke(this, radioButton);

                DisableOtherButtons(radioButton.Id);
                LastCheckedRadioButtonId = radioButton.Id;
            }
        }
    }
}
