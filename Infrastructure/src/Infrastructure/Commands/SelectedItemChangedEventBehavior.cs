/*
 * Turns a Telerik DataControl's selection change into a command run, passing the first newly
 * selected item as the command parameter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Composite.Presentation.Commands;
using Telerik.Windows.Controls;

namespace Infrastructure.Commands
    {
    public class SelectedItemChangedEventBehavior : CommandBehaviorBase<DataControl>
        {
        public SelectedItemChangedEventBehavior(DataControl element)
            : base(element)
            {
            element.SelectionChanged += new EventHandler<SelectionChangeEventArgs>(element_SelectionChanged);
            }

        void element_SelectionChanged(object sender, SelectionChangeEventArgs e)
            {
            // Clearing a selection leaves AddedItems empty, so the command does not fire. When
            // several items are added at once, only the first is passed.
            if (e.AddedItems == null || e.AddedItems.Count == 0)
                {
                return;
                }
            this.CommandParameter = e.AddedItems[0];
            this.ExecuteCommand();
            }
        }
    }
