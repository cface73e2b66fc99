/*
 * Lists categories from CategoryService, rebuilt on each appearance, refresh and More toggle,
 * adding signed-in ones when the session has an alumni ID. Choosing one stores its name and URL in
 * the session and pushes a WebView page.
 */
using AlumniApp.Models;
using AlumniApp.Services;
using AlumniApp.States;
using AlumniApp.Views;

namespace AlumniApp;

public partial class MainPage : ContentPage
{
    private readonly RefreshViewState refreshViewState;
    private readonly ICategoryService categoryService = new CategoryService();
    private bool more;

    public MainPage(RefreshViewState refreshViewState)
    {
        this.refreshViewState = refreshViewState;
        BindingContext = App.ViewModel;
        InitializeComponent();
        // Set after InitializeComponent creates the control; it binds to the injected state, not
        // the view model.
        CategoriesRefreshView.BindingContext = refreshViewState;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        LoadCategories();
    }

    private void LoadCategories()
    {
        CategoriesView.ItemsSource = categoryService.GetCategories(!string.IsNullOrEmpty(App.ViewModel.Session.AlumniID), more);
    }

    private void OnRefreshing(object sender, EventArgs e)
    {
        LoadCategories();
        // Turning the flag off ends the RefreshView's refreshing through that binding.
        refreshViewState.IsRefreshing = false;
    }

    private void OnMoreClicked(object sender, EventArgs e)
    {
        more = !more;
        LoadCategories();
    }

    private async void OnNameClicked(object sender, EventArgs e)
    {
        await Navigation.PushAsync(new MembershipView());
    }

    private async void OnCategorySelected(object sender, SelectionChangedEventArgs e)
    {
        if (e.CurrentSelection.FirstOrDefault() is not Category category)
            return;
        // The resulting empty selection re-enters this handler and stops at the check above;
        // clearing it lets the same row be chosen again.
        CategoriesView.SelectedItem = null;
        App.ViewModel.Session.PageTitle = category.Name;
        App.ViewModel.Session.Url = category.Url;
        await Navigation.PushAsync(new ContentPage
        {
            Title = App.ViewModel.Session.PageTitle,
            Content = new WebView { Source = App.ViewModel.Session.Url }
        });
    }
}
