using System.Collections.Generic;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The dialogs and message tips, opened through DataPort.tip as the game opens them.</summary>
    public class DialogTests
    {
        static World Open()
        {
            var world = new World("ui");
            // Rows 1, 2 and 38 give the OK, Cancel and Notice labels.
            World.Rows("base_language", "id,language", new object[] { 1, "OK" }, new object[] { 2, "Cancel" }, new object[] { 38, "Notice" });
            // The language data is destroyed before Init so that these rows are read.
            Language.Destroy();
            Language.Init();
            return world;
        }

        static string Text(string path)
        {
            return World.Find<Text>("UI/Front/" + path).text;
        }

        [Fact]
        public void AnswerDialogShowsItsTextsAndOkRunsTheCallbackAndCloses()
        {
            var world = Open();
            string seen = "";
            DataPort.tip.ViewAnswerGo("Buy it?", "Buy", () => seen += "enter", () => seen += "cancel");
            // The title comes from row 38 and the cancel label from row 2.
            Assert.Equal("Notice", Text("TipDialog/Title"));
            Assert.Equal("Buy it?", Text("TipDialog/Content"));
            Assert.Equal("Buy", Text("TipDialog/Enter/Label"));
            Assert.Equal("Cancel", Text("TipDialog/Cancel/Label"));
            world.Run("click UI/Front/TipDialog/Enter");
            Assert.Equal("enter", seen);
            Assert.False(World.Find("UI/Front/TipDialog").activeSelf);

            DataPort.tip.ViewAnswer("Leave?", () => seen += "enter");
            // Without a given label, Enter shows row 1.
            Assert.Equal("OK", Text("TipDialog/Enter/Label"));
            // Back closes the dialog without running the enter callback.
            world.Run("click UI/Front/TipDialog/Back");
            Assert.Equal("enter", seen);
            Assert.False(World.Find("UI/Front/TipDialog").activeSelf);
        }

        [Fact]
        public void PlainDialogHasNoOkAndARichDialogBeforeItLeavesNoRichButton()
        {
            var world = Open();
            // With no parent given, the dialog opens under UI/Main instead of UI/Front.
            UIViewSwitcher.LoadToState(null, "TipDialog", ViewState.Show, new TipDialogVo { content = "Pay", isAnswer = true, type = TipDialogVoType.RICH, enterContent = "Pay", num = "50" });
            // The rich type swaps Enter for RichEnter and shows its number.
            Assert.True(World.Find("UI/Main/TipDialog/RichEnter").activeSelf);
            Assert.Equal("50", World.Find<Text>("UI/Main/TipDialog/RichEnter/Num").text);
            Assert.False(World.Find("UI/Main/TipDialog/Enter").activeSelf);
            world.Run("click UI/Main/TipDialog/Cancel");

            DataPort.tip.ViewDialog("Server busy");
            world.Run("show UI/Front/TipDialog");
            Assert.Contains("Content [text \"Server busy\"]", world.Output.ToString());
            // A plain dialog shows neither Enter nor a leftover RichEnter.
            Assert.False(World.Find("UI/Front/TipDialog/Enter").activeSelf);
            Assert.False(World.Find("UI/Front/TipDialog/RichEnter").activeSelf);
        }

        [Fact]
        public void SystemErrorRunsItsActionOnOk()
        {
            var world = Open();
            bool loggedOut = false;
            DataPort.tip.ViewSysErr("Kicked", () => loggedOut = true);
            // A system error has no Cancel, and Back does not run its action.
            Assert.False(World.Find("UI/Front/TipDialog/Cancel").activeSelf);
            world.Run("click UI/Front/TipDialog/Back");
            Assert.False(loggedOut);
            world.Run("click UI/Front/TipDialog/Enter");
            Assert.True(loggedOut);
        }

        [Fact]
        public void TopDialogShowsItsContentAndButtonLabels()
        {
            var world = Open();
            DataPort.tip.ViewDialogTop("Maintenance");
            Assert.Equal("Maintenance", Text("TipDialogTop/Content"));
            Assert.Equal("OK", Text("TipDialogTop/Enter/Label"));
            world.Run("click UI/Front/TipDialogTop/Cancel");
            Assert.False(World.Find("UI/Front/TipDialogTop").activeSelf);

            UIViewSwitcher.LoadToState(null, "TipDialogTop", ViewState.Show, new TipDialogVo { content = "Pay?", isAnswer = true, type = TipDialogVoType.RICH, num = "50" });
            Assert.True(World.Find("UI/Front/TipDialogTop/RichEnter").activeSelf);
            world.Run("click UI/Front/TipDialogTop/Cancel");
            // cancelBtnName replaces the Cancel label. A non-rich dialog hides the RichEnter left
            // from the one before.
            UIViewSwitcher.LoadToState(null, "TipDialogTop", ViewState.Show, new TipDialogVo { content = "Quit?", isAnswer = true, cancelBtnName = "Stay" });
            Assert.Equal("Stay", World.Find<Text>("UI/Front/TipDialogTop/Cancel/Label").text);
            Assert.False(World.Find("UI/Front/TipDialogTop/RichEnter").activeSelf);
        }

        [Fact]
        public void SystemMessagesShowInTurnAndCloseByThemselves()
        {
            var world = Open();
            DataPort.tip.ViewSys("first");
            // The second message waits its turn while the first is shown.
            DataPort.tip.ViewSys("second");
            Assert.Equal("first", Text("TipGoto/Info"));
            Assert.False(World.Find("UI/Front/TipGoto/Goto").activeSelf);
            // The first closes within 2.5 seconds, and the second appears only after a gap.
            world.Run("wait 2.5");
            Assert.False(World.Find("UI/Front/TipGoto").activeSelf);
            world.Run("wait 1");
            Assert.True(World.Find("UI/Front/TipGoto").activeSelf);
            Assert.Equal("second", Text("TipGoto/Info"));
            world.Run("wait 2.1");
            Assert.False(World.Find("UI/Front/TipGoto").activeSelf);
            // With false the message shows at once.
            DataPort.tip.ViewSys("third", false);
            Assert.Equal("third", Text("TipGoto/Info"));
        }

        [Fact]
        public void ConfirmPanelReportsTheChoiceAndGoes()
        {
            var world = Open();
            var answers = new List<bool>();
            TipConfirmPanel.showTip("Sure?", answers.Add);
            Assert.Equal("Sure?", World.Find<Text>("tipConfirmPanel(Clone)/Info").text);
            // Close reports false and destroys the panel.
            world.Run("click tipConfirmPanel(Clone)/Close");
            Assert.Null(World.Find("tipConfirmPanel(Clone)"));
            // A choice that asks again gets a panel of its own, which answers too.
            TipConfirmPanel.showTip("Again?", b => { answers.Add(b); TipConfirmPanel.showTip("Last?", answers.Add); });
            world.Run("click tipConfirmPanel(Clone)/Confirm");
            Assert.Equal("Last?", World.Find<Text>("tipConfirmPanel(Clone)/Info").text);
            world.Run("click tipConfirmPanel(Clone)/Close");
            Assert.Equal(new[] { false, true, false }, answers);
            // Both button presses play the click sound.
            Assert.Equal(new[] { "click", "click" }, MasterAudio.Played.GetRange(MasterAudio.Played.Count - 2, 2));
        }
    }
}
