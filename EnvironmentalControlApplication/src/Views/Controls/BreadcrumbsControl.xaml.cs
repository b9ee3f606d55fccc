/*
 * Shows the Breadcrumbs list as a horizontal row of buttons, records each value ActiveBreadcrumb
 * takes in VisitedBreadcrumbs, and reports button clicks to the host through BreadcrumbPressed.
 * The host sets the three dependency properties, which bind two-way by default. Change callbacks
 * on Breadcrumbs and ActiveBreadcrumb keep the visited list in step. VisitedBreadcrumbs is a
 * single list the control owns for its whole lifetime, and it is emptied only when Breadcrumbs
 * becomes null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using EnvironmentalControlApplication.Models;
using TobiiDynavox.SharedComponents.Extensions;

namespace EnvironmentalControlApplication.Views.Controls
{
    public partial class BreadcrumbsControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Registered under the name Breadcrumbs, which is the path the XAML ItemsSource binding
        /// uses. Its callback reacts only when the list is set to null.
        /// </summary>
        static readonly DependencyProperty BreadcrumbsProperty =
            DependencyProperty.Register("Breadcrumbs",
                typeof(IList<string>),
                typeof(BreadcrumbsControl),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    BreadcrumbsChanged));

        /// <summary>
        /// Has no change callback, so setting it triggers no work in this class.
        /// </summary>
        static readonly DependencyProperty BreadcrumbNamesProperty = 
            DependencyProperty.Register("BreadcrumbNames",
            typeof(IDictionary<string, string>),
            typeof(BreadcrumbsControl),
            new FrameworkPropertyMetadata( 
                null,
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)); 
        
        /// <summary>
        /// Every change of this value runs ActiveBreadcrumbChanged, which may append the new value
        /// to VisitedBreadcrumbs.
        /// </summary>
        static readonly DependencyProperty ActiveBreadcrumbProperty =
            DependencyProperty.Register("ActiveBreadcrumb", typeof(string),
                typeof(BreadcrumbsControl),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    ActiveBreadcrumbChanged));

        public IList<string> Breadcrumbs
        {
            get { return GetValue(BreadcrumbsProperty) as IList<string>; }
            set { SetValue(BreadcrumbsProperty, value); }
        }
        
        public IDictionary<string, string> BreadcrumbNames
        {
            get { return GetValue(BreadcrumbNamesProperty) as IDictionary<string, string>; }
            set { SetValue(BreadcrumbNamesProperty, value); }
        }

        public string ActiveBreadcrumb
        {
            get { return (string)GetValue(ActiveBreadcrumbProperty); }
            set { SetValue(ActiveBreadcrumbProperty, value); }
        }

        /// <summary>
        /// This list raises no change notifications of its own, so ActiveBreadcrumbChanged raises
        /// PropertyChanged by name after changing it.
        /// </summary>
        public IList<string> VisitedBreadcrumbs { get; private set; }

        public event EventHandler<BreadcrumbsClickedEventArgs> BreadcrumbPressed;

        public BreadcrumbsControl()
        {
            // Created before anything else because both change callbacks use this list without a
            // null check.
            VisitedBreadcrumbs = new List<string>();
            InitializeComponent();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        static void ActiveBreadcrumbChanged(
                        DependencyObject dependencyObject,
                        DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var breadcrumbsControl = dependencyObject as BreadcrumbsControl;
            if (breadcrumbsControl == null) return;

            // Duplicates are skipped, so with A then B visited, setting A again leaves the list as
            // A, B. A null active value is stored once, like any other string.
            if (!breadcrumbsControl.VisitedBreadcrumbs
                 .Contains(breadcrumbsControl.ActiveBreadcrumb))
            {
                breadcrumbsControl.VisitedBreadcrumbs
                      .Add(breadcrumbsControl.ActiveBreadcrumb);
            }

            // Raised even when nothing was added, so listeners re-read the list on every change of
            // the active breadcrumb.
            breadcrumbsControl.OnPropertyChanged("VisitedBreadcrumbs");
        }

        static void BreadcrumbsChanged(
                       DependencyObject dependencyObject,
                       DependencyPropertyChangedEventArgs
                           dependencyPropertyChangedEventArgs)
        {
            var breadcrumbsControl = dependencyObject as BreadcrumbsControl;
            if (breadcrumbsControl == null) return;

            // Only a null list clears the history. Swapping in a different list keeps earlier
            // visits, and no PropertyChanged is raised after clearing.
            if (breadcrumbsControl.Breadcrumbs == null)
            {
                breadcrumbsControl.VisitedBreadcrumbs.Clear();
            }
        }

        void BreadcrumbClicked(object sender, RoutedEventArgs e)
        {
            var senderControl = sender as Button;
            if (senderControl == null) return;

            // The item template binds Tag to the breadcrumb string, so the event args carry that
            // string. Clicks from senders that are not Buttons were already ignored above.
            var eventArgs = new BreadcrumbsClickedEventArgs
                ((string)senderControl.Tag);

            // The control itself is passed as sender, so the host can tell which breadcrumbs
            // control was clicked.
            BreadcrumbPressed.Raise(this, eventArgs);            
        }
    }
}
