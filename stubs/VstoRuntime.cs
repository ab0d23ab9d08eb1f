// Stand-in for the Visual Studio Tools for Office 3 runtime, which loads an add-in into its host program
// (Microsoft.Office.Tools, Microsoft.VisualStudio.Tools.Applications.Runtime, Microsoft.VisualStudio.Tools.Office).
// AddInLoader is the runtime's loading sequence, written once here for the example and the tests: it creates the
// add-in's ribbons, hands the add-in the host's Application, initializes it, loads the ribbons when the host shows
// them (ShowRibbons, raising their Load), and shuts it down.
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Microsoft.VisualStudio.Tools.Office;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class StartupObjectAttribute : Attribute
	{
		public StartupObjectAttribute(int index)
		{
		}
	}

	public interface IEntryPoint
	{
		void Initialize(IServiceProvider hostContext);
		void InitializeDataBindings();
		void FinishInitialization();
		void OnShutdown();
	}

	// the cache of a document's data; an add-in has none
	public interface ICachedDataHost
	{
		bool IsCacheInitialized { get; }
		void FillCachedData(object hostObject);
		void StartCaching(object hostObject, string memberName);
		void StopCaching(object hostObject, string memberName);
		bool IsCached(object hostObject, string memberName);
		bool NeedsFill(object hostObject, string memberName);
	}
}

namespace Microsoft.VisualStudio.Tools.Office
{
	public interface IOfficeEntryPoint
	{
		OfficeRibbon[] CreateRibbonObjects();
	}
}

namespace Microsoft.Office.Tools
{
	public class AddIn : IEntryPoint, IOfficeEntryPoint, ISupportInitialize
	{
		protected AddIn(string primaryCookie, string identifier)
		{
		}

		public event EventHandler Startup;
		public event EventHandler Shutdown;

		protected IServiceProvider HostContext { get; private set; }
		protected IServiceProvider ItemProvider { get { return HostContext; } }
		protected ICachedDataHost DataHost { get { return null; } }

		protected virtual void Initialize()
		{
		}

		protected virtual void InitializeDataBindings()
		{
		}

		protected virtual void FinishInitialization()
		{
		}

		protected void OnStartup()
		{
			if (Startup != null)
				Startup(this, EventArgs.Empty);
		}

		protected virtual void OnShutdown()
		{
			if (Shutdown != null)
				Shutdown(this, EventArgs.Empty);
		}

		protected T GetHostItem<T>(Type type, string primaryCookie)
		{
			return (T)HostContext.GetService(type);
		}

		// every ribbon class of the add-in's assembly
		protected virtual OfficeRibbon[] CreateRibbonObjects()
		{
			return GetType().Assembly.GetTypes().Where(type => typeof(OfficeRibbon).IsAssignableFrom(type) && !type.IsAbstract)
				.Select(type => (OfficeRibbon)Activator.CreateInstance(type, true)).ToArray();
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		void IEntryPoint.Initialize(IServiceProvider hostContext)
		{
			HostContext = hostContext;
			Initialize();
		}

		void IEntryPoint.InitializeDataBindings()
		{
			InitializeDataBindings();
		}

		void IEntryPoint.FinishInitialization()
		{
			FinishInitialization();
		}

		void IEntryPoint.OnShutdown()
		{
			OnShutdown();
		}

		OfficeRibbon[] IOfficeEntryPoint.CreateRibbonObjects()
		{
			return CreateRibbonObjects();
		}
	}

	public class CustomTaskPaneCollection : ISupportInitialize, IDisposable
	{
		public CustomTaskPaneCollection(IServiceProvider itemProvider, IServiceProvider hostContext, string primaryCookie, object container, string identifier)
		{
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public void Dispose()
		{
		}
	}

	public sealed class AddInLoader : IDisposable
	{
		internal static readonly List<OfficeRibbon> LoadedRibbons = new List<OfficeRibbon>();
		readonly AddIn _addIn;

		public AddInLoader(AddIn addIn, object application)
		{
			_addIn = addIn;
			Ribbons = ((IOfficeEntryPoint)addIn).CreateRibbonObjects();
			IEntryPoint entryPoint = addIn;
			entryPoint.Initialize(new HostItems(application));
			entryPoint.InitializeDataBindings();
			entryPoint.FinishInitialization();
		}

		public OfficeRibbon[] Ribbons { get; private set; }

		// the host shows the ribbons: the add-in finds them loaded, and their Load is raised
		public static void ShowRibbons(IEnumerable<OfficeRibbon> ribbons)
		{
			foreach (var ribbon in ribbons)
			{
				LoadedRibbons.Add(ribbon);
				ribbon.OnLoad();
			}
		}

		public void Dispose()
		{
			((IEntryPoint)_addIn).OnShutdown();
			foreach (var ribbon in Ribbons)
				LoadedRibbons.Remove(ribbon);
		}

		sealed class HostItems : IServiceProvider
		{
			readonly object _application;

			public HostItems(object application)
			{
				_application = application;
			}

			public object GetService(Type serviceType)
			{
				return serviceType.IsInstanceOfType(_application) ? _application : null;
			}
		}
	}
}
