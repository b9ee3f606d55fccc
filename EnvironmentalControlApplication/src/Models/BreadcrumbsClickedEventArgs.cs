/*
 * Event arguments carrying one breadcrumb string, set at construction and read-only afterwards.
 */
using System;

namespace EnvironmentalControlApplication.Models
{
    public class BreadcrumbsClickedEventArgs : EventArgs
    {
        public BreadcrumbsClickedEventArgs(string breadcrumb)
        {
           Breadcrumb = breadcrumb;
        }

        public string Breadcrumb { get; private set; }
    }
}
