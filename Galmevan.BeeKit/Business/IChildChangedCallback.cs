/*
 * Declares one parameterless ChildChanged notification for implementing types.
 */
namespace Galmevan.BeeKit.Business
{
    interface IChildChangedCallback 
    { 
        void ChildChanged();
    }
}
