// Namespaces that the parts import with "using" but that hold no type: they stand here empty so
// that those directives resolve.
namespace RtUtils { }
namespace RtUtil { }
namespace RtErrors { }
namespace RtMenus { }
