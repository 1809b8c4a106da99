/*
 * Raises UI Automation property-changed events when an element's automation Name or HelpText
 * changes. Setting the public NotifyOnPropertyChanged attached property to true subscribes two
 * handlers through DependencyPropertyDescriptor, and setting it to false removes them. Each
 * handler keeps the last value it saw in a private attached property and compares it with the new
 * value. It then stores the new value, and raises the event through the element's automation peer
 * only when the two differ and a client listens.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;

namespace NorteNor.OBVIZA
{
    public class AutomationPropertiesEvents
    {
        /// <summary>
        /// Last Name seen by OnNameChanged. It starts empty, so the first change after subscribing
        /// is reported with an empty old value.
        /// </summary>
        internal static readonly DependencyProperty NameOriginalProperty =
            DependencyProperty.RegisterAttached("NameOriginal", typeof(string), typeof(AutomationPropertiesEvents),
                new PropertyMetadata(string.Empty));

        internal static readonly DependencyProperty HelpTextOriginalProperty =
            DependencyProperty.RegisterAttached("HelpTextOriginal", typeof(string), typeof(AutomationPropertiesEvents),
                new PropertyMetadata(string.Empty));

        /// <summary>
        /// The callback runs only when the value actually changes, so setting true twice does not
        /// subscribe twice. The target must be a UIElement, because the handlers cast their sender
        /// to it.
        /// </summary>
        public static readonly DependencyProperty NotifyOnPropertyChangedProperty =
            DependencyProperty.RegisterAttached("NotifyOnPropertyChanged", typeof(bool), typeof(AutomationPropertiesEvents),
                new PropertyMetadata(false, NotifyOnPropertyChangedCallback));

        public static bool GetNotifyOnPropertyChanged(DependencyObject obj)
        {
            return (bool)obj.GetValue(NotifyOnPropertyChangedProperty);
        }

        public static void SetNotifyOnPropertyChanged(DependencyObject obj, bool value)
        {
            obj.SetValue(NotifyOnPropertyChangedProperty, value);
        }

        private static void NotifyOnPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                System.ComponentModel.DependencyPropertyDescriptor
                    .FromProperty(AutomationProperties.NameProperty, d.GetType())
                    .AddValueChanged(d, OnNameChanged);

                System.ComponentModel.DependencyPropertyDescriptor
                    .FromProperty(AutomationProperties.HelpTextProperty, d.GetType())
                    .AddValueChanged(d, OnHelpTextChanged);
            }
            else
            {
                System.ComponentModel.DependencyPropertyDescriptor
                    .FromProperty(AutomationProperties.NameProperty, d.GetType())
                    .RemoveValueChanged(d, OnNameChanged);

                System.ComponentModel.DependencyPropertyDescriptor
                    .FromProperty(AutomationProperties.HelpTextProperty, d.GetType())
                    .RemoveValueChanged(d, OnHelpTextChanged);
            }
        }

        /// <summary>
        /// Example: Name goes from unset to "Save". Previous is "" from the default and current is
        /// "Save", so the store is updated. With a listener present, the event carries "" and
        /// "Save".
        /// </summary>
        private static void OnNameChanged(object sender, EventArgs e)
        {
            var uiElement = (UIElement)sender;

            var previous = (string)uiElement.GetValue(NameOriginalProperty);
            var current = AutomationProperties.GetName(uiElement);

            // This is stored before the listener check so the old value stays current even while
            // no client listens. Otherwise a later event would report a stale old value.
            uiElement.SetValue(NameOriginalProperty, current);

            if (previous != current && AutomationPeer.ListenerExists(AutomationEvents.PropertyChanged))
            {
                // FromElement returns only a peer that already exists, so nothing is raised for an
                // element whose peer has not been created.
                var uiPeer = UIElementAutomationPeer.FromElement(uiElement);
                if (uiPeer != null)
                    uiPeer.RaisePropertyChangedEvent(AutomationElementIdentifiers.NameProperty, previous, current);
            }
        }

        private static void OnHelpTextChanged(object sender, EventArgs e)
        {
            var uiElement = (UIElement)sender;

            var previous = (string)uiElement.GetValue(HelpTextOriginalProperty);
            var current = AutomationProperties.GetHelpText(uiElement);

            uiElement.SetValue(HelpTextOriginalProperty, current);

            if (previous != current && AutomationPeer.ListenerExists(AutomationEvents.PropertyChanged))
            {
                var uiPeer = UIElementAutomationPeer.FromElement(uiElement);
                if (uiPeer != null)
                    uiPeer.RaisePropertyChangedEvent(AutomationElementIdentifiers.HelpTextProperty, previous, current);
            }
        }
    }
}
