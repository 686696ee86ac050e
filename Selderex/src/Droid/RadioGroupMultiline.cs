/*
 * A RadioGroup made of several RadioGroupLine rows that behaves as one group. When any line
 * reports a checked button, the choice is forwarded through EntireGroupCheckedChange and every
 * other line is disabled, which unchecks its buttons. ClearCheck disables all lines and
 * RestoreCheck re-enables them, re-checking the line that was last recorded as checked.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Selderex.Droid
{
    public class RadioGroupMultiline : RadioGroup, ICheckableRadioGroup
    {
        public event Action<RadioButton> EntireGroupCheckedChange = radio => { };

        /// <summary>
        /// Defaults to 0, so RestoreCheck targets the first line until ClearCheck records another
        /// index.
        /// </summary>
        private int LastCheckedGroupIndex;
        private List<RadioGroupLine> RadioGroups;

        public int CheckedButtonId
        {
            get
            {
                for (int i = 0; i < RadioGroups.Count; i++)
                {
                    int checkedButtonId = RadioGroups[i].CheckedButtonId;
                    if (checkedButtonId != RadioGroupLine.Undefined)
                    {
                        return checkedButtonId;
                    }
                }

                // Returns 0, not RadioGroupLine.Undefined, when no line has a checked button.
                return 0;
            }
            set
            {
                for (int i = 0; i < RadioGroups.Count; i++)
                {
                    RadioGroups[i].CheckedButtonId = value;
                }
            }
        }

        public RadioGroupMultiline(Context context) : base(context) => Initialize();

        public RadioGroupMultiline(Context context, IAttributeSet attrs) : base(context, attrs) => Initialize();

        /// <summary>
        /// Assumes that at least one line has been added when LastCheckedGroupIndex is 0; if no
        /// lines exist, the loop simply does nothing.
        /// </summary>
        public void RestoreCheck()
        {
            for (int i = 0; i < RadioGroups.Count; i++)
            {
                if (i == LastCheckedGroupIndex)
                {
                    RadioGroups[LastCheckedGroupIndex].RestoreCheck();
                }
                else
                {
                    RadioGroups[i].Enabled = true;
                }
            }
        }

        public override void AddView(View child, int index, ViewGroup.LayoutParams @params)
        {
            base.AddView(child, index, @params);
            if (child is RadioGroupLine radioGroup)
            {
                radioGroup.GroupCheckedChange += OnGroupCheckedChange;
                RadioGroups.Add(radioGroup);
            }
        }

        /// <summary>
        /// Records the index of a line whose IsGroupChecked is set, and the last such line wins.
        /// Every line is then disabled, which unchecks all buttons.
        /// </summary>
        public override void ClearCheck()
        {
            for (int i = 0; i < RadioGroups.Count; i++)
            {
                RadioGroupLine radioGroup = RadioGroups[i];
                if (radioGroup.IsGroupChecked)
                {
                    LastCheckedGroupIndex = i;
                }

                radioGroup.ClearCheck();
                radioGroup.Enabled = false;
            }
        }

        public void ClearSelection()
        {
            foreach (var radioGroup in RadioGroups)
            {
                radioGroup.DisableAll();
            }
        }

        private void Initialize() => RadioGroups = new List<RadioGroupLine>();

        /// <summary>
        /// Listeners are notified first; disabling the other lines afterwards raises only uncheck
        /// events, which RadioGroupLine ignores.
        /// </summary>
        private void OnGroupCheckedChange(RadioGroupLine checkedGroupLine, RadioButton radioButton)
        {
            EntireGroupCheckedChange.Invoke(radioButton);
            foreach (var radioGroup in RadioGroups)
            {
                if (radioGroup != checkedGroupLine)
                {
                    radioGroup.Enabled = false;
                    radioGroup.ClearCheck();
                }
            }
        }
    }
}
