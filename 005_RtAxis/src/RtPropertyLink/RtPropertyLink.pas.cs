/*
 * Bundles a reflected member, the object that holds it, a name for that object, and an owning
 * component.
 */
using System.ComponentModel;
using System.Reflection;

namespace RtPropertyLink
{
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto)]
    public struct TRtPropertyRec
    {
        public MemberInfo PropInfo;
        public object Instance;
        public string InstanceName;
        public Component TheComponent;
    }
}
