// Stand-in for Kendo.Mvc.UI, the server-side Kendo UI helpers, which no served NuGet package holds:
// what the orders view calls, writing the Kendo UI grid that those calls describe.
using System.Linq.Expressions;
using System.Text.Encodings.Web;
using System.Text.Json;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Options = System.Collections.Generic.Dictionary<string, object>;

namespace Kendo.Mvc.UI
{
    /// <summary>
    /// This stub offers only pop-up editing, whereas the Kendo enum also has InLine and InCell.
    /// </summary>
    public enum GridEditMode
    {
        PopUp
    }

    /// <summary>
    /// Only single selection exists here, while Kendo's enum also has Multiple, and the stub's Mode
    /// writes row whatever value it gets.
    /// </summary>
    public enum GridSelectionMode
    {
        Single
    }

    public static class HtmlHelperExtensions
    {
        public static IHtmlHelper Kendo(this IHtmlHelper html) => html;

        public static GridBuilder<T> Grid<T>(this IHtmlHelper html) where T : new() => new(html);
    }

    public class GridBuilder<T> : IHtmlContent where T : new()
    {
        public delegate void Setup(GridBuilder<T> builder);

        private readonly IHtmlHelper html;
        private readonly Options options;
        private readonly TagBuilder div = new("div");
        private object value;
        private string edit;

        public GridBuilder(IHtmlHelper html, Options options = null)
        {
            this.html = html;
            this.options = options ?? new();
        }

        public GridBuilder<T> Name(string name)
        {
            div.Attributes["id"] = name;
            return this;
        }

        public GridBuilder<T> Columns(Setup columns) => Part("columns", columns);

        public GridBuilder<T> Select() => Column().Set("selectable", true);

        public GridBuilder<T> Bound<V>(Expression<Func<T, V>> field) => Column().Set("field", NameOf(field));

        public GridBuilder<T> Command(Setup command) => Column().Part("command", command);

        public void Edit() => Add("edit");

        public void Destroy() => Add("destroy");

        public void Create() => Add("create");

        public GridBuilder<T> Title(string title) => Set("title", title);

        public GridBuilder<T> Width(int width) => Set("width", width);

        public GridBuilder<T> Height(int height) => Set("height", height);

        public GridBuilder<T> HeaderHtmlAttributes(object attributes) => Set("headerAttributes", attributes);

        public GridBuilder<T> Filterable(bool filterable = true) => Set("filterable", filterable);

        public GridBuilder<T> Format(string format) => Set("format", format);

        public GridBuilder<T> ToolBar(Setup toolbar) => Part("toolbar", toolbar);

        public GridBuilder<T> Pageable() => Set("pageable", true);

        public GridBuilder<T> Editable(Setup editable) => Part("editable", e => editable(e.Set("template", Template())));

        public GridBuilder<T> Editable(bool editable) => Set("editable", editable);

        public GridBuilder<T> Mode(GridEditMode mode) => Set("mode", mode.ToString().ToLower());

        public GridBuilder<T> Window(Setup window) => Part("window", window);

        public GridBuilder<T> Scrollable(bool scrollable = true) => Set("scrollable", scrollable);

        public GridBuilder<T> Sortable(Setup sortable) => Part("sortable", sortable);

        public GridBuilder<T> AllowUnsort(bool allowUnsort) => Set("allowUnsort", allowUnsort);

        public GridBuilder<T> Selectable(Setup selectable) => Part("selectable", selectable);

        public GridBuilder<T> Mode(GridSelectionMode mode)
        {
            value = "row";
            return this;
        }

        public GridBuilder<T> HtmlAttributes(object attributes)
        {
            div.MergeAttributes(HtmlHelper.AnonymousObjectToHtmlAttributes(attributes));
            return this;
        }

        public GridBuilder<T> Events(Setup events)
        {
            events(this);
            return this;
        }

        public void Edit(string handler) => edit = handler;

        public GridBuilder<T> DataSource(Setup dataSource) => Part("dataSource", dataSource);

        public GridBuilder<T> Ajax() => Set("type", "aspnetmvc-ajax").Set("schema", new Options { ["data"] = "Data", ["total"] = "Total", ["errors"] = "Errors" });

        public GridBuilder<T> PageSize(int pageSize) => Set("pageSize", pageSize);

        public GridBuilder<T> Model(Setup model) => Part("model", m => model(m.Set("fields", typeof(T).GetProperties().ToDictionary(p => p.Name, p => (object)new Options
        {
            // Any type other than DateTime or string becomes number here, so a bool field would be
            // typed number where Kendo writes boolean.
            ["type"] = p.PropertyType == typeof(DateTime) ? "date" : p.PropertyType == typeof(string) ? "string" : "number"
        }))), Sub("schema"));

        public GridBuilder<T> Id<V>(Expression<Func<T, V>> id) => Set("id", NameOf(id));

        public GridBuilder<T> Field<V>(Expression<Func<T, V>> field) => new(html, (Options)Sub("fields")[NameOf(field)]);

        public GridBuilder<T> Read(Setup read) => Part("read", read, Sub("transport"));

        public GridBuilder<T> Update(Setup update) => Part("update", update, Sub("transport"));

        public GridBuilder<T> Create(Setup create) => Part("create", create, Sub("transport"));

        public GridBuilder<T> Destroy(Setup destroy) => Part("destroy", destroy, Sub("transport"));

        public GridBuilder<T> Action(string action, string controller)
        {
            var url = Service<IUrlHelperFactory>().GetUrlHelper(html.ViewContext);
            return Set("url", url.Action(action, controller));
        }

        public void WriteTo(TextWriter writer, HtmlEncoder encoder)
        {
            var json = JsonSerializer.Serialize(options);
            div.WriteTo(writer, encoder);
            writer.Write($"<script>jQuery(function () {{ jQuery(\"#{div.Attributes["id"]}\").kendoGrid({(edit == null ? json : json[..^1] + ",\"edit\":" + edit + "}")}); }});</script>");
        }

        private GridBuilder<T> Set(string key, object value)
        {
            options[key] = value;
            return this;
        }

        private GridBuilder<T> Part(string key, Setup part, Options into = null)
        {
            var builder = new GridBuilder<T>(html);
            part(builder);
            (into ?? options)[key] = builder.value ?? builder.options;
            return this;
        }

        private void Add(object item) => ((List<object>)(value ??= new List<object>())).Add(item);

        private GridBuilder<T> Column()
        {
            var column = new GridBuilder<T>(html);
            Add(column.options);
            return column;
        }

        private Options Sub(string key) => (Options)(options.TryGetValue(key, out var sub) ? sub : options[key] = new Options());

        private S Service<S>() => html.ViewContext.HttpContext.RequestServices.GetRequiredService<S>();

        private static string NameOf(LambdaExpression expression) => ((MemberExpression)expression.Body).Member.Name;

        private string Template()
        {
            var context = html.ViewContext;
            var helper = Service<IHtmlHelper<T>>();
            ((IViewContextAware)helper).Contextualize(new ViewContext(context, context.View, new ViewDataDictionary<T>(html.ViewData, new T()), context.Writer));
            using var writer = new StringWriter();
            helper.EditorForModel().WriteTo(writer, HtmlEncoder.Default);
            return writer.ToString().Replace("#", "\\#");
        }
    }
}
