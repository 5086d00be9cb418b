using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TextTests
    {
        [Fact]
        public void LanguageGivesTextsByIdWithPlaceholdersFilledInOrder()
        {
            new World();
            // The stored "\n" escape becomes a real line break, and each # is filled by the next
            // argument in order.
            World.Rows("base_language", "id,language", new object[] { 1, "Welcome\\nback" }, new object[] { 2, "A#B#C" });
            Language.Destroy();
            Language.Init();
            Assert.Equal("Welcome\nback", Language.Get(1));
            Assert.Equal("AxByC", Language.Get("2", new[] { "x", "y" }));
            // Without arguments the # marks stay as they are. A missing id or key gives "".
            Assert.Equal("A#B#C", Language.Get(2));
            Assert.Equal("", Language.Get("missing"));
            Assert.Equal("", Language.Get(3));
        }

        [Fact]
        public void LabelsComeInTheChosenLanguageAndAMissingKeyStaysAsItIs()
        {
            new World();
            // Before any base_lang row exists, the key comes back unchanged.
            Assert.Equal("ok", LanguageKit.GetLabel("ok"));
            World.Rows("base_lang", "key,zh_hans,en", new object[] { "ok", "确定", "OK" });
            LanguageKit.Lang = "zh_hans";
            Assert.Equal("确定", LanguageKit.GetLabel("ok"));
            LanguageKit.Lang = "en";
            Assert.Equal("OK", LanguageKit.GetLabel("ok"));
            // Setting Lang also saves it under "user_lang".
            Assert.Equal("en", PlayerPrefs.GetString("user_lang"));
            Assert.Equal("cancel", LanguageKit.GetLabel("cancel"));
            // Lang is static and saved, so it is set back for the tests that follow.
            LanguageKit.Lang = "zh_hans";
        }

        [Fact]
        public void LanguageLabelTranslatesItsTextOnAwakeAndOnEachChange()
        {
            new World();
            World.Rows("base_lang", "key,zh_hans", new object[] { "ok", "确定" }, new object[] { "no", "取消" });
            LanguageKit.Lang = "zh_hans";
            var text = U3D.Utils.GameRes.Instance("Tests/Label").GetComponent<LanguageLabel>();
            // The label shows the translation in brackets, and assigning a new key translates it
            // again.
            Assert.Equal("[确定]", text.text);
            text.text = "no";
            Assert.Equal("[取消]", text.text);
        }
    }
}
