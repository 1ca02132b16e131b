/*
 * Fills a TextBlock's text on each Loaded event by formatting TextFormat with values taken from
 * its DataContext. Values holds public property names. A clone of that array has each name
 * replaced by the property's value, read by reflection and converted to a string, and the clone is
 * passed to string.Format. When Values or the DataContext is null, TextFormat is shown as it is.
 * The handler is added in OnAttached and removed in OnDetaching, so text is set only while the
 * behaviour is attached.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using CYSAREX.UI.Controls;

namespace CYSAREX.UI.Behaviours
{
    public  class TextBlockStringFormatBehaviour:Behavior<TextBlock>
    {
        public static readonly DependencyProperty TextFormatProperty = DependencyProperty.Register("TextFormat",
            typeof (string), typeof (TextBlockStringFormatBehaviour), new PropertyMetadata(null));

        public string TextFormat
        {
            get { return (string) GetValue(TextFormatProperty); }
            set { SetValue(TextFormatProperty, value); }
        }

        public static readonly DependencyProperty ValuesProperty = DependencyProperty.Register("Values",
            typeof (string[]), typeof (TextBlockStringFormatBehaviour), new PropertyMetadata(null));


        /// <summary>
        /// Each entry is a property name on the DataContext; on load a copy of the array gets
        /// that property's value as a string in its place.
        /// </summary>
        public string[] Values
        {
            get { return (string[]) GetValue(ValuesProperty); }
            set { SetValue(ValuesProperty, value); }
        }

        protected override void OnAttached()
        {
            this.AssociatedObject.Loaded += AssociatedObject_Loaded;
            base.OnAttached();
           
        }

        protected override void OnDetaching()
        {
            this.AssociatedObject.Loaded -= AssociatedObject_Loaded;
            base.OnDetaching();
        }

        void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            var strFormat = this.TextFormat;
            var dataContext = this.AssociatedObject.DataContext;
            // Both are needed to format; otherwise any braces in TextFormat are shown unprocessed.
            if (this.Values != null && dataContext != null)
            {
                //try to get the actual values
                var values = (string[]) this.Values.Clone();
                for (var i = 0; i < values.Length; i++)
                {
                    // Any exception from the lookup or the getter is swallowed and leaves the name
                    // in the text; a null property value becomes an empty string.
                    try
                    {
                        var p = dataContext.GetType().GetProperty(values[i]);
                        // A name with no matching public property stays in place, so with format
                        // "{0} of {1}", Count = 3 and no Total property, the text becomes "3 of
                        // Total".
                        if (null == p)
                        {
                            continue;
                        }
                        var v = p.GetValue(dataContext,null);
                        // Only the copy is overwritten, so the names stay for the next Loaded.
                        values[i] = Convert.ToString(v);
                    }
                    catch (Exception)
                    {
                    }
                }

                //format with this values
                strFormat = string.Format(TextFormat, values);
            }
            
            // A BBCodeBlock gets the result as its BBCode instead of its plain Text.
            if (this.AssociatedObject is BBCodeBlock)
            {
                (this.AssociatedObject as BBCodeBlock).BBCode = strFormat;
            }
            else
            {
                this.AssociatedObject.Text = strFormat;
            }
        }
    }
}
