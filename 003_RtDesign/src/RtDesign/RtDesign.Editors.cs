// Constructors of the four editors of RtDesign.cs whose source held only their metaclass pieces:
// they take the designer and property count, as every property editor does; the behaviour is their
// base classes'.
using Borland.Vcl.Design;

namespace RtDesign
{
    public partial class TRtReal3StateProperty { public TRtReal3StateProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { } }
    public partial class TRtColorEditor { public TRtColorEditor(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { } }
    public partial class TRtDashStyleEditor { public TRtDashStyleEditor(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { } }
    public partial class TRtAreaStyleEditor { public TRtAreaStyleEditor(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount) { } }
}
