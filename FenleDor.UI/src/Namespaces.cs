// Namespaces that the view models and the Android views import but from which they use no
// type; declared empty so those imports resolve.
namespace FenleDor.UI.Configuration { }
namespace FenleDor.UI.Navigation { }
namespace FenleDor.UI.Navigation.Internal { }
namespace FenleDor.UI.ObjectModel { }
namespace FenleDor.UI.Resources { }
namespace FenleDor.UI.Utils { }
namespace FenleDor.UI.Views { }
namespace FenleDor.UI.ViewModels.Dialogs { }
namespace FenleDor.UI.ViewModels.Filters { }
namespace FenleDor.UI.Config { }
namespace FenleDor.UI.Users.Services { }
namespace FenleDor.UI.ViewModels.ListItems { }
namespace FenleDor.UI.Widgets { }
namespace FenleDor.Authentication { }
namespace FenleDor.Collections { }
namespace FenleDor.Data.Annotations { }
namespace FenleDor.Data.IO { }
namespace FenleDor.Data.Repositories { }
namespace FenleDor.Data.Settings.NotifyTypes { }
namespace FenleDor.Data.Utility { }
namespace FenleDor.Extensibility.Internal { }
namespace FenleDor.Linq { }
namespace FenleDor.Reflection { }
namespace FenleDor.Reminders.Renderers { }
