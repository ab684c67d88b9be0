/*
 * Adds a component to the container selected in the solution explorer. Execute returns false when
 * no container is selected or it allows no child components. Otherwise it shows
 * SelectComponentDialog with the allowed components. The dialog keeps each component in its
 * selector item's Tag and hands it back through SelectedComponent. Only after OK with a selection
 * is it passed to the container's AddComponent.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Galmevan.BeeKit.CodeBaseAdaptation;
using Galmevan.BeeKit.CodeBaseAdaptation.Interfaces;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Forms.UserControls;

namespace Galmevan.BeeKit.Windows.Workflow
{
    /// <summary>
    /// Adds a software component to the project or component selected in the solution explorer,
    /// chosen from the definitions the code base allows there.
    /// </summary>
    class AddComponentCommand : ICommand
    {
        public AddComponentCommand()
        {
        }

        #region ICommand Members

        /// <summary>
        /// True only when a component was added.
        /// </summary>
        public bool Execute()
        {
            IComponentContainer container = SolutionManager.Instance.SolutionExplore.GetSelectedComponentContainer();
            // With no possible children the dialog would open empty, so it is skipped and false
            // tells the caller nothing was added.
            if (container == null || container.PossibleChildComponents.Count == 0)
            {
                return false;
            }

            using (SelectComponentDialog dialog = new SelectComponentDialog(container.PossibleChildComponents))
            {
                // SelectedComponent is read here, before the using block disposes the dialog.
                if (dialog.ShowDialog() == DialogResult.OK && dialog.SelectedComponent != null)
                {
                    container.AddComponent(dialog.SelectedComponent);
                    return true;
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Lists the possible child components; OK is enabled while one is selected.
        /// </summary>
        private class SelectComponentDialog : DialogBase
        {
            private readonly ElementSelector componentSelector = new ElementSelector();

            public SelectComponentDialog(IEnumerable<ComponentBase> possibleChildComponents)
            {
                InitializeComponent();

                ElementSelectorItem item;
                foreach (ComponentBase component in possibleChildComponents)
                {
                    // Each item shows only the component name. Tag keeps the component so
                    // SelectedComponent can cast it back.
                    item = new ElementSelectorItem(component.Name, string.Empty);
                    item.Tag = component;
                    this.componentSelector.AddItem(item);
                }
                // OK starts disabled because nothing is selected yet. The SelectedIndexChanged
                // handler then keeps it in step with the selection.
                buttonOk.Enabled = false;
                this.componentSelector.SelectedIndexChanged += ComponentSelector_SelectedIndexChanged;
            }

            private void ComponentSelector_SelectedIndexChanged(object sender, System.EventArgs e)
            {
                buttonOk.Enabled = this.componentSelector.SelectedItem != null;
            }

            public ComponentBase SelectedComponent
            {
                get
                {
                    // Null when nothing is selected, which Execute checks.
                    if (this.componentSelector.SelectedItem == null) return null;
                    return (ComponentBase)this.componentSelector.SelectedItem.Tag;
                }
            }

            /// <summary>
            /// The OK and Cancel buttons are not declared in this class; they are only placed here,
            /// below the selector.
            /// </summary>
            private void InitializeComponent()
            {
                this.SuspendLayout();
                this.buttonCancel.Location = new System.Drawing.Point(364, 203);
                this.buttonCancel.TabIndex = 2;
                this.buttonOk.Location = new System.Drawing.Point(276, 203);
                this.buttonOk.TabIndex = 1;
                this.componentSelector.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                this.componentSelector.Location = new System.Drawing.Point(10, 5);
                this.componentSelector.Name = "componentSelector";
                this.componentSelector.Size = new System.Drawing.Size(427, 192);
                this.componentSelector.TabIndex = 0;
                this.ClientSize = new System.Drawing.Size(450, 237);
                this.Controls.Add(this.componentSelector);
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.MinimumSize = new System.Drawing.Size(226, 250);
                this.Name = "SelectComponentDialog";
                this.Text = "Add Software Component";
                this.Controls.SetChildIndex(this.componentSelector, 0);
                this.ResumeLayout(false);
            }
        }
    }
}
