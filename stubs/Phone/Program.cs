// Stand-in for the phone, the host that starts AlumniApp: its dispatcher, its preference store (a JSON
// file) and its font sizes; it starts the app as a phone does, shows the screen as text and taps by text.
using System.Reflection;
using System.Text.Json;
using AlumniApp;
using Microsoft.Maui.Controls.Internals;
using ZXing.Net.Maui.Controls;

Phone.Start(Path.Combine(AppContext.BaseDirectory, "preferences.json"));
Console.WriteLine(Phone.Screen());
foreach (var text in args)
{
    Phone.Tap(text);
    Phone.Settle();
    Console.WriteLine(Phone.Screen());
}

public static class Phone
{
    public static Window Window { get; private set; } = null!;

    public static Page CurrentPage => Window.Page is NavigationPage navigation ? navigation.CurrentPage : Window.Page!;

    public static void Start(string preferencesFile)
    {
        DispatcherProvider.SetCurrent(new PhoneDispatcher());
        typeof(Preferences).GetMethod("SetDefault", BindingFlags.NonPublic | BindingFlags.Static)!
            .Invoke(null, [new PreferenceStore(preferencesFile)]);
        DependencyService.RegisterSingleton<IFontNamedSizeService>(new FontSizes());
        var app = MauiProgram.CreateMauiApp().Services.GetRequiredService<IApplication>();
        Window = (Window)app.CreateWindow(null);
    }

    public static string Screen() => $"== {CurrentPage.Title}\n" + string.Join("\n", Texts(CurrentPage));

    static IEnumerable<string> Texts(IVisualTreeElement element) => (element switch
    {
        Label label => [label.Text],
        Button button => [$"[{button.Text}]"],
        BarcodeGeneratorView barcode => [$"barcode: {barcode.Value}"],
        WebView web => [$"web: {(web.Source as UrlWebViewSource)?.Url}"],
        ItemsView list => Rows(list).Select(row => "- " + string.Join(" ", Texts(row.View))),
        _ => []
    }).Concat(element.GetVisualChildren().SelectMany(Texts));

    static IEnumerable<(object Item, View View)> Rows(ItemsView list) =>
        list.ItemsSource?.Cast<object>().Select(item =>
        {
            var view = (View)list.ItemTemplate.CreateContent();
            view.BindingContext = item;
            return (item, view);
        }) ?? [];

    /// <summary>Taps the button, or chooses the list row, that shows this text on the current page.</summary>
    public static void Tap(string text)
    {
        var elements = CurrentPage.GetVisualTreeDescendants();
        if (elements.OfType<Button>().FirstOrDefault(b => b.Text == text) is { } button)
            button.SendClicked();
        else if (elements.OfType<SelectableItemsView>().SelectMany(list => Rows(list).Where(row => Texts(row.View).Contains(text))
                     .Select(row => (list, row.Item))).FirstOrDefault() is ({ } list, { } item))
            list.SelectedItem = item;
        else
            throw new ArgumentException($"Nothing shows \"{text}\" on the current page.");
    }

    /// <summary>Waits until the screen has not changed for five seconds.</summary>
    public static void Settle()
    {
        for (string last = "", now; (now = Screen()) != last; last = now)
            Thread.Sleep(5000);
    }

    class PhoneDispatcher : IDispatcher, IDispatcherProvider
    {
        public bool IsDispatchRequired => false;
        /// <summary>
        /// Runs the action at once on the calling thread, where a MAUI dispatcher queues it for its
        /// UI thread.
        /// </summary>
        public bool Dispatch(Action action) { action(); return true; }
        /// <summary>
        /// Runs the action on a thread-pool thread after the delay, not on the dispatcher's thread
        /// as MAUI does.
        /// </summary>
        public bool DispatchDelayed(TimeSpan delay, Action action) { Task.Delay(delay).ContinueWith(_ => action()); return true; }
        /// <summary>
        /// Throws where MAUI's dispatchers return a timer.
        /// </summary>
        public IDispatcherTimer CreateTimer() => throw new NotSupportedException();
        public IDispatcher GetForCurrentThread() => this;
    }

    /// <summary>
    /// sharedName is ignored, so every container shares one dictionary, unlike MAUI Preferences,
    /// which keeps named containers apart.
    /// </summary>
    class PreferenceStore(string file) : IPreferences
    {
        readonly Dictionary<string, string> values = File.Exists(file)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))! : [];

        public bool ContainsKey(string key, string? sharedName = null) => values.ContainsKey(key);
        public void Remove(string key, string? sharedName = null) { values.Remove(key); Save(); }
        public void Clear(string? sharedName = null) { values.Clear(); Save(); }
        public void Set<T>(string key, T value, string? sharedName = null)
        {
            if (value is null) values.Remove(key); else values[key] = value.ToString()!;
            Save();
        }
        public T Get<T>(string key, T defaultValue, string? sharedName = null) =>
            values.TryGetValue(key, out var value) ? (T)Convert.ChangeType(value, typeof(T)) : defaultValue;
        void Save() => File.WriteAllText(file, JsonSerializer.Serialize(values));
    }

    class FontSizes : IFontNamedSizeService
    {
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 10 + 2 * (int)size;
    }
}
