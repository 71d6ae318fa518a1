// Namespaces that the library's files import and that hold nothing the library uses.

namespace Encore.DataContainers.Insurance { }
namespace Encore.DataContainers.UserFields { }
namespace Encore.DataContainers.Reporting { }
namespace Encore.DataContainers.Contract.EncoreData { }
namespace Encore.DataContainers.PrecisionView { }
namespace Encore.DataContainers.IntellipapRespons { }
namespace Encore.DataContainers.MinuteVentData { }
namespace Encore.DataContainers.ReportInformationContainers.ProviderReport { }
namespace Encore.Sql { }
namespace Encore.SqlServer.Contract.DataContainer { }
namespace Encore.SqlServer.SqlClientWrapper { }
namespace Encore.Utilities.PropertyList { }
namespace EncoreLite.Infrastructure.Logger { }
namespace EncoreLite.DataContainers.RCS.Prescription { }
namespace EncoreLite.DataContainers.PatientRecommendation { }
namespace EncoreLite.DataContainers.PatientRecommendation.Base { }
namespace EncoreLite.DataContainers.PatientRecommendation.Tips { }
namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic { }
namespace Zentevik.Obtedex.TherapyDataContainers.Exception { }
namespace Zentevik.Obtedex.TherapyDataContainers.TherapyData { }
