/*
 * Provides the shared base for the view models on top of the toolkit's ObservableRecipient. It
 * holds bindable state flags, save and cancel commands, dialog hosting, and helpers that send
 * user, status-bar and UI-update messages through the messenger. Services such as the message box
 * and theme are resolved from the application's service provider when needed. The parameterless
 * and AppSettings constructors run Init, which marks the model as initializing. Dispose(true)
 * deactivates the recipient, unregisters all messages and clears held references, while the
 * finalizer only marks the object as disposed.
 */
using System.Text;
using System.Text.Json;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.CoreLib.ViewModels.Misc;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.Configuration;

namespace QUANOTO.Ecat.CoreLib.ViewModels;

public class ViewModelBase : ObservableRecipient, IDisposable
{
	protected bool _isRepricing;

	protected JobScenario _jobScenario;

	protected AppSettings _appSettings;

	protected IMessageBoxService _msgBoxSvc;

	/// <summary>
	/// AddUIInitializationMsg queues messages here and InitializeUI sends them in order. The list
	/// is not cleared, so every InitializeUI call sends all of them again.
	/// </summary>
	protected List<UpdateUIMessage> _initUIMsgList = new List<UpdateUIMessage>();

	private bool _disposed = false;

	protected DialogViewModelBase _currentDialog;

	private bool _isBusy;

	private bool _isModified;

	private double _opacity = 1.0;

	private bool _isCancelEnabled = true;

	private bool _isSaveEnabled = true;

	private int _isInitializingCount;

	private bool _isInitializing;

	public JobScenario JobScenario
	{
		get
		{
			return _jobScenario;
		}
		set
		{
			SetProperty(ref _jobScenario, value, "JobScenario");
		}
	}

	public AppSettings AppSettings
	{
		get
		{
			// On first read it falls back to the shared instance and caches it.
			return _appSettings ?? (_appSettings = AppSettings.GetInstance());
		}
		set
		{
			SetProperty(ref _appSettings, value, "AppSettings");
			// CanShowPricing reads AppSettings, so bindings to it are refreshed as well.
			OnPropertyChanged("CanShowPricing");
		}
	}

	public IQuanotoUser User
	{
		get;
		set;
	}

	public DialogViewModelBase CurrentDialog
	{
		get
		{
			return _currentDialog;
		}
		set
		{
			SetProperty(ref _currentDialog, value, "CurrentDialog");
			// The save command checks again whether it can run now that the dialog has changed.
			SaveCmd?.NotifyCanExecuteChanged();
		}
	}

	public bool IsBusy
	{
		get
		{
			return _isBusy;
		}
		set
		{
			SetProperty(ref _isBusy, value, "IsBusy");
		}
	}

	public bool IsModified
	{
		get
		{
			return _isModified;
		}
		set
		{
			SetProperty(ref _isModified, value, "IsModified");
			SaveCmd?.NotifyCanExecuteChanged();
		}
	}

	public IRelayCommand CancelCmd
	{
		get;
		set;
	}

	public IRelayCommand SaveCmd
	{
		get;
		set;
	}

	public double Opacity
	{
		get
		{
			return _opacity;
		}
		set
		{
			SetProperty(ref _opacity, value, "Opacity");
		}
	}

	public bool IsInitializing
	{
		get
		{
			return _isInitializing;
		}
		set
		{
			// Nested true/false pairs are counted so that only the outermost pair changes the
			// value. Starting from false: setting true makes it true with count 0. A second true
			// raises the count to 1. The next false lowers the count to 0 and the value stays
			// true. One more false sets it back to false.
			if (_isInitializingCount == 0 && _isInitializing != value)
			{
				SetProperty(ref _isInitializing, value, "IsInitializing");
			}
			else if (value == _isInitializing)
			{
				_isInitializingCount++;
			}
			else
			{
				_isInitializingCount--;
			}
		}
	}

	public bool CanShowPricing
	{
		get
		{
			// Pricing shows only for a known user who is not an engineer, and then only if the
			// settings allow it.
			if (User != null && !User.IsEngineer)
			{
				return AppSettings.ShowPricing;
			}
			return false;
		}
	}

	public bool CanShowLeadTime
	{
		get
		{
			if (User != null && !User.IsEngineer)
			{
				return true;
			}
			return false;
		}
	}

	public bool IsCancelEnabled
	{
		get
		{
			return _isCancelEnabled;
		}
		set
		{
			SetProperty(ref _isCancelEnabled, value, "IsCancelEnabled");
		}
	}

	public bool IsSaveEnabled
	{
		get
		{
			return _isSaveEnabled;
		}
		set
		{
			SetProperty(ref _isSaveEnabled, value, "IsSaveEnabled");
		}
	}

	public ViewModelBase()
	{
		Init();
	}

	public ViewModelBase(AppSettings appSettings)
	{
		_appSettings = appSettings;
		Init();
	}

	/// <summary>
	/// This constructor skips Init, so IsInitializing stays false and the message box service is
	/// fetched later by GetMsgBoxSvc.
	/// </summary>
	public ViewModelBase(bool isRepricing)
	{
		_isRepricing = isRepricing;
	}

	protected virtual void Dispose(bool disposing)
	{
		// The flag makes repeated Dispose calls do nothing.
		if (!_disposed)
		{
			if (disposing)
			{
				base.IsActive = false;
				base.Messenger.UnregisterAll(this);
				_appSettings = null;
				_msgBoxSvc = null;
				_currentDialog = null;
				_jobScenario = null;
				User = null;
				CancelCmd = null;
				SaveCmd = null;
			}
			_disposed = true;
		}
	}

	~ViewModelBase()
	{
		Dispose(disposing: false);
	}

	public void Dispose()
	{
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
	}

	public virtual void AddUIInitializationMsg(UpdateUIMessage msg)
	{
		if (msg != null)
		{
			_initUIMsgList.Add(msg);
		}
	}

	public virtual void Cancel()
	{
	}

	public virtual bool CanClose()
	{
		// Closing is allowed only with no unsaved changes, and CanSave is the inverse.
		return !IsModified;
	}

	public virtual bool CanSave()
	{
		return IsModified;
	}

	protected virtual void Init()
	{
		IsInitializing = true;
		IsBusy = false;
		_msgBoxSvc = (IMessageBoxService)AppService.GetInstance().ServiceProvider.GetService(typeof(IMessageBoxService));
	}

	public virtual void InitializeUI(object data = null)
	{
		_initUIMsgList.ForEach(delegate(UpdateUIMessage msg)
		{
			base.Messenger.Send(msg);
		});
	}

	protected IMessageBoxService GetMsgBoxSvc()
	{
		if (_msgBoxSvc == null)
		{
			_msgBoxSvc = (IMessageBoxService)AppService.GetInstance().ServiceProvider.GetService(typeof(IMessageBoxService));
		}
		return _msgBoxSvc;
	}

	protected virtual void LoadData()
	{
	}

	protected virtual void LoadDataAsync()
	{
	}

	public virtual void Save()
	{
	}

	public virtual void ShowDialog(DialogViewModelBase dialog)
	{
		CurrentDialog = dialog;
	}

	public virtual void ShowDialog(Type dlgType, object data = null)
	{
		// The dialog is resolved by type from the service provider. If that gives nothing, or
		// something that is not a DialogViewModelBase, no dialog is shown.
		if (AppService.GetInstance().ServiceProvider.GetService(dlgType) is DialogViewModelBase dialogViewModelBase)
		{
			dialogViewModelBase.SetData(data);
			ShowDialog(dialogViewModelBase);
		}
	}

	public virtual async Task<DialogResult> ShowDialogModal(DialogViewModelBase dialog)
	{
		CurrentDialog = dialog;
		return await CurrentDialog.ShowModalAsync();
	}

	public void ShowErrorMessage(QUANOTO.Domain.Types.Result result, bool showSupportBtn = true)
	{
		// A null result sends no message.
		if (result != null)
		{
			base.Messenger.Send(new ShowUserMessage(result, UserMessageSeverity.Error, showSupportBtn));
		}
	}

	public void ShowWarningMessage(string title, string message)
	{
		QUANOTO.Domain.Types.Result result = new QUANOTO.Domain.Types.Result
		{
			IsError = false,
			Title = title,
			Message = message
		};
		base.Messenger.Send(new ShowUserMessage(result, UserMessageSeverity.Warning, showSupportBtn: false));
	}

	public void ShowAcknowledgmentMessage(string title, string message)
	{
		QUANOTO.Domain.Types.Result result = new QUANOTO.Domain.Types.Result
		{
			IsError = false,
			Title = title,
			Message = message
		};
		base.Messenger.Send(new ShowUserMessage(result, UserMessageSeverity.Information, showSupportBtn: false));
	}

	public void ShowStatusBarMessage(string left = null, string center = null, string right = null)
	{
		StatusUpdate value = new StatusUpdate
		{
			LeftMsg = left,
			CenterMsg = center,
			RightMsg = right,
			ClearAll = left == null && center == null && right == null
		};
		base.Messenger.Send(new StatusbarUpdateMessage(value));
	}

	public virtual void UpdateAppSettings(AppSettings appSettings)
	{
		AppSettings = appSettings;
		((IThemeService)AppService.GetInstance().ServiceProvider.GetService(typeof(IThemeService))).GetEcatTheme().UpdateErrorColors(AppSettings.WindowSettings);
	}

	protected static string GetUserKey(string email)
	{
		// Gives "  Name " as "name", and gives "unknown" for null, empty or blank input.
		if (!string.IsNullOrWhiteSpace(email))
		{
			return email.Trim().ToLowerInvariant();
		}
		return "unknown";
	}

	/// <summary>
	/// Only the token's expiry is read. It needs 3 or 7 dot-separated parts, decodes the second
	/// part as base64url JSON, and requires an integer "exp" in Unix seconds that is later than the
	/// current UTC time. Any decode or parse failure returns false.
	/// </summary>
	protected static bool IsIdTokenValid(string idToken)
	{
		if (string.IsNullOrEmpty(idToken))
		{
			return false;
		}
		try
		{
			string[] array = idToken.Split('.');
			if (array.Length != 3 && array.Length != 7)
			{
				return false;
			}
			string text = array[1];
			// Restores base64 padding: a 10-character part gets (4 - 2) % 4 = 2 '=' signs to reach
			// 12, and a length that is a multiple of 4 gets none.
			text = text.PadRight(text.Length + (4 - text.Length % 4) % 4, '=');
			// Maps the URL-safe characters back to the standard base64 alphabet before decoding.
			text = text.Replace('-', '+').Replace('_', '/');
			byte[] bytes = Convert.FromBase64String(text);
			JsonDocument jsonDocument = JsonDocument.Parse(Encoding.UTF8.GetString(bytes));
			try
			{
				if (!jsonDocument.RootElement.TryGetProperty("exp", out var value) || !value.TryGetInt64(out var result))
				{
					return false;
				}
				return DateTimeOffset.FromUnixTimeSeconds(result) > DateTimeOffset.UtcNow;
			}
			finally
			{
				((IDisposable)jsonDocument)?.Dispose();
			}
		}
		catch
		{
			return false;
		}
	}
}
