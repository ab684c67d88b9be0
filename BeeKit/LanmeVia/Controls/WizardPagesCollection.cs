/*
 * Holds the ordered WizardPage list of a Wizard and keeps the wizard's SelectedIndex in step with
 * changes. Each insertion through Add, AddRange or Insert selects the new page. Removing the
 * selected page selects the page that moved into its slot, or the new last page.
 */
using System;
using System.Windows.Forms;

using System.Collections;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Galmevan.BeeKit.Windows.Forms;

namespace LanmeVia.Controls
{
    #region WizardPagesCollection

    public class WizardPagesCollection : CollectionBase
    {
        private Wizard owner;

        internal WizardPagesCollection(Wizard owner)
        {
            this.owner = owner;
        }

        public WizardPage this[int index]
        {
            get { return (WizardPage)List[index]; }
            set { List[index] = value; }
        }

        public int Add(WizardPage value)
        {
            return List.Add(value);
        }

        public void AddRange(WizardPage[] pages)
        {
            foreach (WizardPage page in pages)
            {
                Add(page);
            }
        }

        public int IndexOf(WizardPage value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, WizardPage value)
        {
            List.Insert(index, value);
        }

        public void Remove(WizardPage value)
        {
            List.Remove(value);
        }

        public bool Contains(WizardPage value)
        {
            return List.Contains(value);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);
            // Add appends, so AddRange of three pages onto an empty list ends with index 2
            // selected.
            owner.SelectedIndex = index;
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);

            // With 3 pages and index 2 selected, removing it leaves Count 2, so index 1 is
            // selected; removing the only page sets -1.
            if (owner.SelectedIndex == index)
            {
                if (index < this.InnerList.Count)
                    owner.SelectedIndex = index;
                else
                    owner.SelectedIndex = this.InnerList.Count - 1;
            }
        }
    }
    #endregion
}
