// Stand-in for PowerPoint's object model: neither PowerPoint nor its interop assembly can be had
// here. It holds only the members that src/CSPowerPoint.cs calls, and the few that a caller playing
// the user needs (Presentations.Open, Presentation.Close, SlideShowWindow.View.Exit). Each window
// gets its own nonzero HWND; the events are raised in the order that src/CSPowerPoint.cs counts on.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Core;

namespace Microsoft.Office.Core
{
    public enum MsoTriState { msoTrue = -1, msoFalse = 0 }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Application
    {
        static int s_lastHwnd;
        public Presentations Presentations;
        public SlideShowWindows SlideShowWindows = new SlideShowWindows();
        public Presentation ActivePresentation;
        public event Action<Presentation> PresentationOpen, PresentationClose, PresentationCloseFinal, SlideShowEnd;
        public event Action<SlideShowWindow> SlideShowBegin;
        public event Action<Presentation, DocumentWindow> WindowActivate, WindowDeactivate;

        public Application()
        {
            Presentations = new Presentations(this);
        }

        /// <summary>
        /// Handles come from a counter and name no real window, unlike PowerPoint's.
        /// </summary>
        internal static int NewHwnd()
        {
            return ++s_lastHwnd;
        }

        internal Presentation Open(string FileName)
        {
            Presentation Pres = new Presentation(this, Path.GetFileName(FileName));
            Presentations.m_items.Add(Pres);
            ActivePresentation = Pres;
            PresentationOpen?.Invoke(Pres);
            WindowActivate?.Invoke(Pres, Pres.Windows[1]);
            return Pres;
        }

        internal SlideShowWindow Run(Presentation Pres)
        {
            foreach (SlideShowWindow other in SlideShowWindows.m_items)
            {
                other.Active = MsoTriState.msoFalse;
            }
            SlideShowWindow Wn = new SlideShowWindow(Pres);
            SlideShowWindows.m_items.Add(Wn);
            SlideShowBegin?.Invoke(Wn);
            return Wn;
        }

        internal void Exit(SlideShowWindow Wn)
        {
            SlideShowEnd?.Invoke(Wn.Presentation);
            SlideShowWindows.m_items.Remove(Wn);
        }

        internal void Close(Presentation Pres)
        {
            WindowDeactivate?.Invoke(Pres, Pres.Windows[1]);
            PresentationClose?.Invoke(Pres);
            Presentations.m_items.Remove(Pres);
            if (ActivePresentation == Pres)
            {
                ActivePresentation = Presentations.Count > 0 ? Presentations[Presentations.Count] : null;
            }
            PresentationCloseFinal?.Invoke(Pres);
        }
    }

    /// <summary>
    /// A collection indexed from 1, as PowerPoint's are.
    /// </summary>
    public class OneBasedCollection<T>
    {
        internal readonly List<T> m_items = new List<T>();
        public int Count { get { return m_items.Count; } }
        public T this[int index] { get { return m_items[index - 1]; } }
    }

    public class Presentations : OneBasedCollection<Presentation>
    {
        readonly Application m_app;

        internal Presentations(Application app)
        {
            m_app = app;
        }

        /// <summary>
        /// The file is never read, so a path that does not exist still opens here, unlike
        /// PowerPoint, which fails.
        /// </summary>
        public Presentation Open(string FileName)
        {
            return m_app.Open(FileName);
        }
    }

    public class SlideShowWindows : OneBasedCollection<SlideShowWindow> { }

    public class DocumentWindows : OneBasedCollection<DocumentWindow> { }

    public class Presentation
    {
        internal readonly Application m_app;
        public string Name;
        public DocumentWindows Windows = new DocumentWindows();
        public SlideShowSettings SlideShowSettings;

        internal Presentation(Application app, string name)
        {
            m_app = app;
            Name = name;
            Windows.m_items.Add(new DocumentWindow());
            SlideShowSettings = new SlideShowSettings(this);
        }

        public void Close()
        {
            m_app.Close(this);
        }
    }

    public class DocumentWindow
    {
        public int HWND = Application.NewHwnd();
    }

    public class SlideShowSettings
    {
        readonly Presentation m_pres;

        internal SlideShowSettings(Presentation pres)
        {
            m_pres = pres;
        }

        public SlideShowWindow Run()
        {
            return m_pres.m_app.Run(m_pres);
        }
    }

    public class SlideShowWindow
    {
        public Presentation Presentation;
        public MsoTriState Active = MsoTriState.msoTrue;
        public int HWND = Application.NewHwnd();
        public SlideShowView View;

        internal SlideShowWindow(Presentation pres)
        {
            Presentation = pres;
            View = new SlideShowView(this);
        }
    }

    public class SlideShowView
    {
        readonly SlideShowWindow m_window;

        internal SlideShowView(SlideShowWindow window)
        {
            m_window = window;
        }

        public void Exit()
        {
            m_window.Presentation.m_app.Exit(m_window);
        }
    }
}
