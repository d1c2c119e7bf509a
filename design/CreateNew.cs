// The forms' metaclass pieces (*.2.cs) create them through CreateNew with the stand-in's
// TConstructorMarker, while the forms' own CreateNew constructors take the compiler-named marker;
// these overloads join the two. TVectorsEditorForm had no CreateNew constructor at all.
using System.ComponentModel;
using Borland.Vcl;

namespace RtFillPaletteEditor { public partial class TFillPaletteForm { public TFillPaletteForm(Component AOwner, int Dummy, TConstructorMarker CreateNew) : base(AOwner, Dummy, CreateNew) { } } }
namespace RtLegendOrder { public partial class TLegendOrderForm { public TLegendOrderForm(Component AOwner, int Dummy, TConstructorMarker CreateNew) : base(AOwner, Dummy, CreateNew) { } } }
namespace RtPointSymbolSettingsFm { public partial class TPointSymbolSettingsForm { public TPointSymbolSettingsForm(Component AOwner, int Dummy, TConstructorMarker CreateNew) : base(AOwner, Dummy, CreateNew) { } } }
namespace RtPropertyTree { public partial class TRtPropertyTreeForm { public TRtPropertyTreeForm(Component AOwner, int Dummy, TConstructorMarker CreateNew) : base(AOwner, Dummy, CreateNew) { } } }
namespace RtVectorsEditor { public partial class TVectorsEditorForm { public TVectorsEditorForm(Component AOwner, int Dummy, TConstructorMarker CreateNew) : base(AOwner, Dummy, CreateNew) { } } }
