using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Common.ServiceAgent.MasterWCFAgent;
using Microsoft.Practices.Prism.Regions;

namespace Common.CustomControls
{
    /// <summary>The action buttons of a screen, bound to its view model's commands; the view model says which apply.</summary>
    public partial class ucButtonControl : UserControl
    {
        const string Idle = "Add Search", Editing = "Save Cancel", Pending = "Add Search Accept", Held = "Add Search ChangeStatus",
            Open = "Add Edit Delete Search Accept Submit ChangeStatus";

        // The buttons each action of the view model leaves enabled; Close always is.
        static readonly Dictionary<string, string> Actions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "add", Editing }, { "edit", Editing },
            { "save", Open }, { "editcancel", Open }, { "Acceptsearch", Open }, { "accept", Open }, { "activechangestatus", Open },
            { "addcancel", Idle }, { "delete", Idle }, { "close", Idle }, { "submit", Idle }, { "submitsearch", Idle }, { "Othersearch", Idle },
            { "release", Pending }, { "Pendingsearch", Pending },
            { "holdchangestatus", Held },
        };

        // These work on the loaded document, so they need the user's rights at its step.
        static readonly string[] NeedRights = { "Edit", "Delete", "Accept", "Submit", "ChangeStatus" };

        bool hasRights;

        public ucButtonControl() { InitializeComponent(); }

        /// <summary>Whether the user may change the loaded document now: Edit is enabled.</summary>
        public bool IsBaseEdit { get; private set; }

        /// <summary>Takes the user's rights at the step; Add and Search as when the screen opens (Add only with rights).</summary>
        public void EnableDisableActionsPageLoad(int bpId, int workFlowId)
        {
            var rights = new MasterWCFagent().ElementsRightsViewGetByBPIdWorkFlowIdOfficeIdUserId(bpId, workFlowId);
            hasRights = rights != null && rights.objdbmlBPWFElementLinkView != null && rights.objdbmlBPWFElementLinkView.Count > 0;
            Apply(hasRights ? Idle : "Search");
        }

        public void EnableDisableActions(string key)
        {
            string enabled;
            if (!Actions.TryGetValue(key, out enabled)) return;
            Apply(enabled);
            if (key == "close") CloseHost();
        }

        void Apply(string enabled)
        {
            var names = enabled.Split(' ');
            foreach (Button button in pnlButtons.Children)
            {
                string name = button.Name.Substring(3);
                button.IsEnabled = name == "Close" || names.Contains(name) && (hasRights || !NeedRights.Contains(name));
            }
            // From the names, not from btnEdit.IsEnabled, which reads false while the screen is disabled under a search window.
            IsBaseEdit = names.Contains("Edit") && hasRights;
        }

        /// <summary>Takes the screen out of the region that shows it.</summary>
        void CloseHost()
        {
            for (DependencyObject element = this; element != null; element = VisualTreeHelper.GetParent(element) ?? LogicalTreeHelper.GetParent(element))
            {
                var host = element as ContentControl;
                if (host != null && RegionManager.GetRegionName(host) != null) { host.Content = null; return; }
            }
        }
    }
}
