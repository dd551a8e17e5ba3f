// Namensräume, die von Dateien des Frameworks importiert werden, aber (noch) keine Typen enthalten.
namespace nsvalviZo.nsFramework.nsCore.nsAttributes { }
namespace nsvalviZo.nsFramework.nsCore.nsGeneric { }
namespace nsvalviZo.nsFramework.nsCore.nsFileSystem { }
namespace obreVan.Framework.Core.Interface { }
namespace valviZo.Framework.Core.nsObjectFrameEngine { }
