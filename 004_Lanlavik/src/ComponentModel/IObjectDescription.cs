/*
 * Non-generic description of an object: its scope, described type, owner type, name and
 * translation target.
 */
using System;

namespace Lanlavik.ComponentModel
{
    public interface IObjectDescription
    {
        ObjectScope Scope { get; }
        Type DescriptedType { get; }
        IObjectDescription TranlateDescription { get; set; }
        Type OwnerType { get; }
        String Name { get;}
    }
}
