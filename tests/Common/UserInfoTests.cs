/*
 * Tests AdrUserInfo, a fixed table of 20 users saved to a file, and the lookups between user IDs
 * and names. Each test uses its own temporary file, deleted afterwards.
 */
using System;
using System.IO;
using LanvoTor;
using Xunit;

namespace NeoTests.Common
{
    public class UserInfoTests : IDisposable
    {
        private readonly string _strPath = Path.Combine(Path.GetTempPath(), "adr_" + Guid.NewGuid().ToString("N") + ".bin");

        public void Dispose()
        {
            File.Delete(_strPath);
        }

        [Fact]
        public void UsersSavedAreFoundByIdAndName()
        {
            var users = new AdrUserInfo(_strPath);
            // Slots are 0-based while user IDs are 1-based: slot 0 is ID 1 and slot 2 is ID 3.
            users.ModifyUser(0, "山田", "abc");
            users.ModifyUser(2, "tanaka", "pw12");
            Assert.True(users.SaveFile());

            var loaded = new AdrUserInfo(_strPath);
            Assert.Equal(20, loaded.Length);
            Assert.Equal(1, loaded.getUserID("山田"));
            Assert.Equal(3, loaded.getUserID("tanaka"));
            Assert.Equal("pw12", loaded[2].password);
            Assert.Equal("tanaka", loaded.getUserName(3));
            // An unknown name gives ID 0, and an ID beyond the 20 slots gives an empty name.
            Assert.Equal(0, loaded.getUserID("nobody"));
            Assert.Equal("", loaded.getUserName(21));
            // メンテナンスユーザーは 10000
            Assert.Equal(10000, loaded.getUserID("メンテナンス"));
            Assert.Equal("メンテナンス", loaded.getUserName(10000));
        }

        [Fact]
        public void DamagedFileGivesBlankUsers()
        {
            // Arbitrary bytes that do not form a valid user file.
            File.WriteAllBytes(_strPath, new byte[] { 0xff, 0xff, 0xff, 0x7f, 1, 2, 3 });

            var users = new AdrUserInfo(_strPath);
            // Loading reports failure and leaves every slot blank instead of throwing.
            Assert.False(users.ReloadFile());
            Assert.Equal("", users[0].userName);
            Assert.Equal(0, users.getUserID("tanaka"));
        }
    }
}
