// Namespaces that part 003 imports with "using" but that hold no type here.
namespace RtIndexView { }
namespace RTTICore { }
namespace RtDataset { }
namespace RTNamespaceOrganizer { }
namespace RtColor { }
namespace WIN.Messages { }
namespace RtPenBrushAttributes { }
namespace RtlConsts { }
namespace RtTypes { }
namespace RtDB { }
namespace RtValVectors { }
namespace RtGraphEditReg { }
namespace RtExcelReport { }
namespace RtBitmap { }
namespace RtGraph { }
