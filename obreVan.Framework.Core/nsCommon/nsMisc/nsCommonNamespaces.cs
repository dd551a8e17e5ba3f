// Namespaces of the common library that TLicenseManager imports; none of their types is used here.
namespace nsvalviZo.nsCommon.nsMisc.nsExceptions { }
namespace nsvalviZo.nsCommon.nsMisc.nsLicensing { }
namespace nsvalviZo.nsCommon.nsMisc.nsLicensing.nsServerContainer { }
