/*
 * Holds a message box's content and button settings, shows it modally, and returns the index of
 * the clicked button.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;

namespace NorteNor.OBVIZA
{
    public class MessageBoxViewModel : Screen
    {
        [NotNull] private readonly IWindowManager windowManager;
        private int result;

        [NotNull]
        public IList<string> Commands { get; } = new List<string>();

        public MessageBoxViewModel([NotNull] IWindowManager windowManager)
        {
            if (windowManager == null)
                throw new ArgumentNullException(nameof(windowManager));

            this.windowManager = windowManager;
        }

        [CanBeNull]
        public string Content { get; set; }

        public int DefaultIndex { get; set; }

        public int CancelIndex { get; set; }

        public bool IsDanger { get; set; }

        public void Click(int index)
        {
            result = index;
            TryClose();
        }

        public int ShowDialog()
        {
            // Preset to CancelIndex so a dialog closed without a button click reports the cancel
            // choice. Click overwrites it before TryClose ends the modal call.
            result = CancelIndex;
            windowManager.ShowDialog(this);
            return result;
        }
    }
}
