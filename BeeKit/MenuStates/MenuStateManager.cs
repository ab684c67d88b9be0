/*
 * Singleton that holds the current menu state and switches between states. A change exits the old
 * state, then enables handlers active in the new state but not the old, and disables those active
 * in the old but not the new. It then enters the new state and stores it. Handlers active in both
 * states keep their Enabled value. The starting state is a private placeholder with no items, so
 * the first real change has an old state to compare against.
 */
using System;
using System.Collections.Generic;
using Galmevan.BeeKit.Windows.Forms.ToolStripItemHandlers;
using System.Collections.ObjectModel;

namespace Galmevan.BeeKit.Windows.MenuStates
{
    class MenuStateManager : IMenuStateManager
    {
        private MenuStateManager()
        {
        }

        public static MenuStateManager Instance
        {
            get
            {
                return _menuStateManager;
            }
        }

        private static MenuStateManager _menuStateManager = new MenuStateManager();

        public MenuStateBase State
        {
            get 
            { 
                return _state; 
            }

            private set
            {
                _state = value;
            }
        }

        /// <summary>
        /// Explicit interface implementation, so callers reach it only through IMenuStateManager
        /// and not through Instance directly.
        /// </summary>
        void IMenuStateManager.ChangeState(MenuStateBase state)
        {
            MenuStateBase oldState = this.State;
            MenuStateBase newState = state;

            if (oldState != null)
            {
                oldState.Exit();
            }

            // Example: old {A, B} and new {B, C} enable C here and disable A below, while B is
            // left alone.
            Collection<ToolStripItemHandlerBase> enables = Subtract(newState.ActiveMenus, oldState.ActiveMenus);
            foreach (ToolStripItemHandlerBase en in enables)
            {
                en.Enabled = true;
            }
            Collection<ToolStripItemHandlerBase> disables = Subtract(oldState.ActiveMenus, newState.ActiveMenus);
            foreach (ToolStripItemHandlerBase dis in disables)
            {
                dis.Enabled = false;
            }

            newState.Enter();
            this.State = newState;
        }

        /// <summary>
        /// Returns the items of the first collection that Contains does not find in the second, in
        /// the first collection's order; a null first collection returns a copy of the second, and
        /// a null second returns an empty collection.
        /// </summary>
        private Collection<ToolStripItemHandlerBase> Subtract(ReadOnlyCollection<ToolStripItemHandlerBase> itemCollection1,
                                                               ReadOnlyCollection<ToolStripItemHandlerBase> itemCollection2)
        { 
            Collection<ToolStripItemHandlerBase> ret;

            if (itemCollection1 == null)
            {
                return new Collection<ToolStripItemHandlerBase>(itemCollection2);
            }

            if ( itemCollection2== null )
            {
                return new Collection<ToolStripItemHandlerBase>();
            }

            ret = new Collection<ToolStripItemHandlerBase>();

            foreach (ToolStripItemHandlerBase t1 in itemCollection1)
            {
                if (!itemCollection2.Contains(t1))
                {
                    ret.Add(t1);
                }
            }
            return ret;
        }

        private class NoState : MenuStateBase
        {
            protected override IList<ToolStripItemHandlerBase> ToolStripItems
            {
                get
                {
                    return _toolStripItems;
                }
            }

            private readonly Collection<ToolStripItemHandlerBase> _toolStripItems = new Collection<ToolStripItemHandlerBase>();
        }

        /// <summary>
        /// Placeholder start value, so State is never null before the first ChangeState.
        /// </summary>
        private MenuStateBase _state = new NoState();
    }
}
