using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The start and the login, run from the cover scene by typed input against the stand-in servers.</summary>
    public class CoverTests
    {
        const string Init = "UI/Main/Cover/Account.Init/";

        static bool Shown(string path)
        {
            return World.Find(path)?.activeInHierarchy == true;
        }

        [Fact]
        public void LoginListsTheServersAndEnteringTakesThePlayerToHisTown()
        {
            var world = World.Cover(out var servers);
            using (servers)
            {
                world.Run("type " + Init + "Account player1", "type " + Init + "Password 123456", "click " + Init + "Login");
                world.WaitFor(() => Shown("UI/Main/Cover/Account.Start"));
                Assert.Equal("Server 1", World.Find<Text>("UI/Main/Cover/Account.Start/Server/Name").text);
                Assert.Equal("player1", World.Find<Dropdown>(Init + "Accounts").options[0].text);
                world.Run("click UI/Main/Cover/Account.Start/Enter");
                world.WaitFor(() => World.Find("Town") != null);
                Assert.Equal(100001, DataPort.user.data.uid);
                Assert.Equal("100001", World.Find<Text>("TextUID").text);
                Assert.NotNull(World.Find("UI/Main"));
            }
        }

        [Fact]
        public void LoginChecksTheFieldsAndRefusesAWrongPassword()
        {
            var world = World.Cover(out var servers);
            using (servers)
            {
                world.Run("type " + Init + "Account pl", "click " + Init + "Login");
                Assert.Equal("账号至少4位", World.Find<Text>("UI/Front/TipGoto/Info").text);
                world.Run("type " + Init + "Account player1", "type " + Init + "Password 123", "click " + Init + "Login");
                Assert.Equal("密码至少6位", World.Find<Text>("UI/Front/TipGoto/Info").text);
                world.Run("type " + Init + "Password 654321", "click " + Init + "Login");
                world.WaitFor(() => World.Find<Text>("UI/Front/TipGoto/Info").text == "密码错误!");
                Assert.True(Shown("UI/Main/Cover/Account.Init"));
                Assert.Empty(World.Find<Dropdown>(Init + "Accounts").options);
            }
        }
    }
}
