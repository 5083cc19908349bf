/*
 * Drives page navigation between view models. A page is reached either directly or through a key
 * registered with Configure, which maps to a type that the injected IServiceProvider turns into an
 * instance. Before the page is shown it receives this service, app settings, the current user and
 * the navigation parameter. When a NavigationController is attached, the previously selected page
 * is pushed on a history stack and the new one selected. NavigateBack pops that stack and by
 * default disposes the page being left. CanClose asks the current page and every page in history
 * whether closing is allowed.
 */
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.ViewModels;
using CommunityToolkit.Mvvm.ComponentModel;
using Serilog;
using System;
using System.Collections.Generic;

namespace QUANOTO.Ecat.WPFApp.Navigation
{
    public class NavigationService : ObservableObject, INavigationService
    {
        private readonly IServiceProvider _serviceProvider;
        private INavigableViewModel _currentViewModel;
        private readonly Dictionary<string, Type> _viewModels = new Dictionary<string, Type>();
        private readonly Stack<INavigableViewModel> _history = new Stack<INavigableViewModel>();

        public INavigableViewModel CurrentViewModel 
        { 
            get
            {
                return _currentViewModel;
            }
            set
            {
                SetProperty(ref _currentViewModel, value);
            }
        }

        public INavigationController NavigationController { get; set; }


        public NavigationService(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public bool CanClose()
        {
            // A null current page allows closing; otherwise the current page must be a
            // ViewModelBase or the cast throws. History entries that are not ViewModelBase are
            // skipped, and the first refusal stops the check.
            bool canClose = _currentViewModel == null ? true : ((ViewModelBase)_currentViewModel).CanClose();

            if (canClose && _history.Count > 0)
            {
                foreach(INavigableViewModel viewModel in _history)
                {
                    ViewModelBase ? viewModelBase = viewModel as ViewModelBase ?? null;
                    if (viewModelBase != null && !viewModelBase.CanClose())
                    {
                        canClose = false ;
                        break;
                    }
                }
            }

            return canClose;
        }

        public bool CanGoBack()
        {
            return _history.Count > 0;
        }

        /// <summary>
        /// Dictionary.Add throws if the same key is configured twice.
        /// </summary>
        public void Configure(string key, Type viewModelType)
        {
            _viewModels.Add(key, viewModelType);
        }

        /// <summary>
        /// SetData failures are logged and navigation still continues. History grows only while
        /// NavigationController is set, so without a controller CanGoBack stays false and
        /// NavigateBack does nothing.
        /// </summary>
        private void InternalNavigateTo(INavigableViewModel viewModel, object parameter = null)
        {

            if (viewModel != null)
            {
                viewModel.NavigationService = this;

                if (viewModel.AppSettings == null)
                {
                    viewModel.AppSettings = AppSettings.GetInstance();
                }

                if (viewModel.User == null)
                {
                    viewModel.User = (IQuanotoUser)_serviceProvider.GetService(typeof(IQuanotoUser));
                }

                try
                {
                    viewModel.SetData(parameter);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "[NavigationService]");
                }

                viewModel.OnNavigatingTo(parameter);

                if (NavigationController != null)
                {
                    _history.Push(NavigationController.SelectedViewModel);
                    NavigationController.SelectedViewModel = viewModel;
                }

                // Set on the field, not through CurrentViewModel, so no PropertyChanged is raised
                // here.
                _currentViewModel = viewModel;
                viewModel.OnNavigatedTo( parameter );
            }
        }

        public INavigableViewModel NavigateTo(INavigableViewModel viewModel, object parameter = null)
        {
            InternalNavigateTo(viewModel, parameter);
            return  viewModel;
        }

        public INavigableViewModel NavigateTo(string key, object parameter = null)
        {
            // A key never passed to Configure throws KeyNotFoundException. A resolved object that
            // is not an INavigableViewModel becomes null, and InternalNavigateTo then skips it.
            INavigableViewModel ? viewModel = _serviceProvider.GetService(_viewModels[key]) as INavigableViewModel ?? null;

            InternalNavigateTo(viewModel, parameter);
            return viewModel;
        }

        public INavigableViewModel NavigateBack(object parameter = null, bool canDispose = true)
        {
            if(_history.Count > 0)
            {
                // The outgoing page is told first, then disposed unless canDispose is false, and
                // only after that is the previous page restored.
                _currentViewModel.OnNavigatingFrom(null!);
                if(_currentViewModel is ViewModelBase oldViewModel && canDispose)
                {
                    _currentViewModel = default;
                    oldViewModel.Dispose();
                }

                _currentViewModel = _history.Pop();

                // OnNavigatedBack is called only when a controller exists and the restored page is
                // not null.
                if(NavigationController != null && _currentViewModel != null)
                {
                    NavigationController.SelectedViewModel = _currentViewModel;
                    _currentViewModel.OnNavigatedBack(parameter);
                }
            }

            return _currentViewModel;
        }
    }
}
