// Stands in for Android.Views.MenuInflater (Mono.Android): adds the items of the project's Resources/menu/<name>.xml, each
// with its icon and the view of its actionViewClass.
using System.Linq;
using Android.Content;
using Android.Content.Res;

namespace Android.Views
{
    public class MenuInflater : Java.Lang.Object
    {
        readonly Context _context;

        public MenuInflater(Context context)
        {
            _context = context;
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            var document = ResourceLoader.Document("Menu", "menu", menuRes);
            foreach (var element in document?.Descendants("item") ?? Enumerable.Empty<System.Xml.Linq.XElement>())
            {
                string Value(string name) => (string)element.Attribute(ResourceLoader.Android + name);
                int.TryParse(Value("orderInCategory"), out var order);
                // Every item gets group 0 and nested items join this menu flat; Android uses the
                // enclosing group's id and builds submenus.
                var item = menu.Add(0, ResourceLoader.IdOf("Id", Value("id")?.Split('/').Last() ?? ""), order, ResourceLoader.Resolve(Value("title")) ?? "");
                item.SetVisible(Value("visible") != "false");
                item.SetEnabled(Value("enabled") != "false");
                if (Value("icon") != null)
                    item.SetIcon(ResourceLoader.IdOf("Drawable", Value("icon").Split('/').Last()));
                var actionViewClass = Value("actionViewClass") ?? (string)element.Attributes().FirstOrDefault(a => a.Name.LocalName == "actionViewClass");
                if (actionViewClass != null)
                    item.SetActionView(LayoutInflater.From(_context).CreateView(actionViewClass, null, null));
            }
        }
    }
}
