/*
 * Internal store that maps an object description to its instance.
 */
using System;

namespace Lanlavik.ComponentModel.Internal
{
    internal interface IObjectRepository
    {
        void AddInstance(IObjectDescription description, Object instance);
        Object GetInstance(IObjectDescription description);
    }
}
