/*
 * Shows each item as a button and reports which one was clicked. Items that already are a Button,
 * RadioButton or ToggleButton serve as their own containers. Any other item gets a new button
 * whose kind comes from the item's property named by DisplayTypePath, or from Type. That kind
 * passes from IsItemItsOwnContainerOverride to GetContainerForItemOverride through
 * CurrentItemType, so it relies on the generator asking about an item just before creating its
 * container. Button_Click handles every button's Click: it stores the clicked data in Item, then
 * raises the group's own Click.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using CYSAREX.ControlLibV2.Extends;
using CYSAREX.ControlLibV2.Enums;

namespace CYSAREX.ControlLibV2.Controls
{
    [StyleTypedProperty(Property = "ItemContainerStyle", StyleTargetType = typeof(Button))]
    public class ButtonGroup : ItemsControl
    {
        /// <summary>
        /// Registered with Direct routing, so only handlers attached to the group itself receive it
        /// and it never bubbles to parents.
        /// </summary>
        public static RoutedEvent ClickEvent;
        #region static constructor
        static ButtonGroup()
        {
            OrientationProperty = DependencyProperty.Register("Orientation",typeof(Orientation),typeof(ButtonGroup),new PropertyMetadata(Orientation.Horizontal));
            TypeProperty = DependencyProperty.Register("Type", typeof(ButtonGroupItemStyleSelectorType), typeof(ButtonGroup),new PropertyMetadata(ButtonGroupItemStyleSelectorType.Button));
            DisplayTypePathProperty = DependencyProperty.Register("DisplayTypePath", typeof(string), typeof(ButtonGroup), new PropertyMetadata(null));
            ItemProperty = DependencyProperty.Register("Item", typeof(object), typeof(ButtonGroup), new PropertyMetadata(null));
            ClickEvent = EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(ButtonGroup));
        }
        public event RoutedEventHandler Click
        {
            add => AddHandler(ClickEvent, value);
            remove => RemoveHandler(ClickEvent, value);
        }

        /// <summary>
        /// Item is set before the event is raised, so a Click handler reading Item sees the clicked
        /// button's DataContext, or the button itself when that is null. A sender that is not a
        /// ButtonBase leaves Item unchanged but Click is still raised.
        /// </summary>
        void Button_Click(object sender, RoutedEventArgs e)
        {
            if((sender is ButtonBase button))
            {
                if(button.DataContext==null)
                {
                    Item = sender;
                }
                else
                {
                    Item = button.DataContext;
                }
            }
            RaiseEvent(new RoutedEventArgs(ClickEvent, this));
        }

        #endregion
        #region public property
        public static readonly DependencyProperty OrientationProperty;
        public Orientation Orientation
        {
            get => (Orientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        public static readonly DependencyProperty TypeProperty;
        public ButtonGroupItemStyleSelectorType Type
        {
            get => (ButtonGroupItemStyleSelectorType)GetValue(TypeProperty);
            set => SetValue(TypeProperty, value);
        }

        public static readonly DependencyProperty DisplayTypePathProperty;
        public string DisplayTypePath
        {
            get => (string)GetValue(DisplayTypePathProperty);
            set => SetValue(DisplayTypePathProperty, value);
        }

        public static readonly DependencyProperty ItemProperty;
        public object Item
        {
            get => GetValue(ItemProperty);
            set => SetValue(ItemProperty, value);
        }

        #endregion

        #region private property
        /// <summary>
        /// Written for each item by IsItemItsOwnContainerOverride and read by the next
        /// GetContainerForItemOverride call.
        /// </summary>
        private ButtonGroupItemStyleSelectorType CurrentItemType { get; set; }


        #endregion

        #region override method
        protected override bool IsItemItsOwnContainerOverride(Object item)
        {
            // Any RadioButton already passes the ToggleButton test; other ButtonBase types such as
            // RepeatButton are not their own container and get wrapped.
            var isType = item is Button ||item is RadioButton ||  item is ToggleButton;
            // Removing before adding keeps a single Click handler on an item even when the
            // generator asks about the same item again.
            if (isType)
            {
                ((ButtonBase)item).Click -= Button_Click;
                ((ButtonBase)item).Click += Button_Click;
            }
            if (!string.IsNullOrEmpty(DisplayTypePath))
            {
                // A missing property makes GetProperty return null and the chained GetValue throw.
                // That error, and any exception while converting, is caught and falls back to
                // Type. So with DisplayTypePath "Kind", an item lacking Kind gets the kind from
                // Type.
                try
                {
                    CurrentItemType = item.GetType().GetProperty(DisplayTypePath).GetValue(item).ToEnum<ButtonGroupItemStyleSelectorType>();
                }
                catch 
                {
                    CurrentItemType = Type;
                }
            }
            else
            {
                CurrentItemType = Type;
            }
            return isType;
        }
        protected override DependencyObject GetContainerForItemOverride()
        { 
            ButtonBase button;
            switch (CurrentItemType)
            {
                case ButtonGroupItemStyleSelectorType.RadioButton:
                        button = new RadioButton();
                    break;
                case ButtonGroupItemStyleSelectorType.ToggleButton:
                     button = new ToggleButton();
                    break;
                default:
                     button = new Button();
                    break;
            };
            // The container is new, so one subscription is enough here.
            button.Click += Button_Click;
            return button;
        }
        #endregion
        /// <summary>
        /// Only items that are themselves a ButtonBase are styled here; data items get their
        /// generated container's style from the framework. With no
        /// ItemContainerStyleSelector each Style is set to null.
        /// </summary>
        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);
            int count = Items.Count;
            for (int i = 0; i < count; i++)
            {
                ButtonBase button = Items[i] as ButtonBase;
                if (button == null) continue;
                // This runs on every visual child change and restyles each such item, passing the
                // button as the item and the group as the container.
                button.Style = ItemContainerStyleSelector?.SelectStyle(button, this);
            }
        }



    }
}
