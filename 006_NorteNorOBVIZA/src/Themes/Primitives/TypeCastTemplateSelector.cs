/*
 * Returns the configured template only for items whose runtime type is Type or derives from or
 * implements it. Null or any other item gets a new empty DataTemplate.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace NorteNor.OBVIZA.Themes.Primitives
{
    /// <summary>
    /// ContentProperty lets the template be written directly as XAML content.
    /// </summary>
    [ContentProperty("Template")]
    public class TypeCastTemplateSelector : DataTemplateSelector
    {
        public Type Type { get; set; }
        public DataTemplate Template { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null || !Type.IsAssignableFrom(item.GetType()))
            {
                return new DataTemplate(); // Empty template
            }

            return Template;
        }
    }
}
