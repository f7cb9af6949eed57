using Microsoft.Office.Interop.PowerPoint;
using CsAutomation;
using Xunit;

namespace CsAutomation.Tests
{
    public class CSPowerPointTests
    {
        const int PPT_OPEN = 1, PPT_CLOSE = 2, PPT_CLOSE_FINAL = 3, SLIDE_SHOW_BEGIN = 5, SLIDE_SHOW_END = 6;

        readonly CSPowerPoint ppt = new CSPowerPoint();

        /// <summary>
        /// Waits once on m_sem, as the caller's thread does, and fails when nothing was released.
        /// </summary>
        void AssertReleased(int pptstate, int hwndSSW)
        {
            // WaitOne(0) does not block, so a missing release fails at once instead of hanging the
            // test.
            Assert.True(ppt.m_sem.WaitOne(0), "m_sem was not released");
            Assert.Equal(pptstate, ppt.m_pptstate);
            Assert.Equal(hwndSSW, ppt.m_hwndSSW);
        }

        [Fact]
        public void PowerPointEventsReachTheWaiter()
        {
            Presentation pres = ppt.m_pptApp.Presentations.Open("talk.pptx");
            AssertReleased(PPT_OPEN, 0);

            SlideShowWindow show = pres.SlideShowSettings.Run();
            AssertReleased(SLIDE_SHOW_BEGIN, show.HWND);

            show.View.Exit();
            // Only the release and the state are checked here. m_hwndSSW after the show ends is
            // left unasserted.
            Assert.True(ppt.m_sem.WaitOne(0));
            Assert.Equal(SLIDE_SHOW_END, ppt.m_pptstate);

            int stateAtClose = 0;
            // Added after CSPowerPoint's own handler, so it runs later and sees the state that
            // handler set.
            ppt.m_pptApp.PresentationClose += p => stateAtClose = ppt.m_pptstate;
            pres.Close();
            Assert.Equal(PPT_CLOSE, stateAtClose);
            // Closing releases twice, and the last release carries PPT_CLOSE_FINAL. The next wait
            // proves there is no third.
            Assert.True(ppt.m_sem.WaitOne(0));
            AssertReleased(PPT_CLOSE_FINAL, 0);
            Assert.False(ppt.m_sem.WaitOne(0));
        }

        [Fact]
        public void EndOfOneOfTwoShowsReleasesNothing()
        {
            SlideShowWindow first = ppt.m_pptApp.Presentations.Open("talk.pptx").SlideShowSettings.Run();
            ppt.m_pptApp.Presentations.Open("notes.pptx").SlideShowSettings.Run();
            // Drains the releases from both opens and both shows.
            while (ppt.m_sem.WaitOne(0)) { }

            first.View.Exit();
            Assert.False(ppt.m_sem.WaitOne(0));
        }

        [Fact]
        public void CommandStartsTheShowOfTheOpenPresentation()
        {
            // With no presentation open, command 0 starts no show and releases nothing.
            ppt.executeCommand(0);
            Assert.False(ppt.m_sem.WaitOne(0));
            Assert.Equal(0, ppt.m_pptApp.SlideShowWindows.Count);

            ppt.m_pptApp.Presentations.Open("talk.pptx");
            AssertReleased(PPT_OPEN, 0);
            ppt.executeCommand(0);
            AssertReleased(SLIDE_SHOW_BEGIN, ppt.m_pptApp.SlideShowWindows[1].HWND);
        }

        [Fact]
        public void HidePointerSetsTheModeWithTheShowInFront()
        {
            SlideShowWindow show = ppt.m_pptApp.Presentations.Open("talk.pptx").SlideShowSettings.Run();
            // A nonzero mode, so the reset to 0 can be seen.
            ppt.m_work_mode = 2;

            ppt.executeCommand(25);
            Assert.Equal(0, ppt.m_work_mode);
            Assert.Equal((System.IntPtr)show.HWND, CSPowerPoint.GetForegroundWindow());
        }
    }
}
