/*
 * Checks engine-level helpers outside any scene: the binary save model, string encryption, deep
 * copy of user data, screenshot naming, and awaiting tweens. Each test gets GameTest's fresh
 * temporary data folder, so files written by one test do not reach another.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using DG.Tweening;
using Eldeza.Tools;
using Engine.Core.Objects;
using Engine.Cryptography;
using Engine.Unity.Core.Asyncs;
using ObreVo.Models.Save;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class EngineCoreTests : GameTest
    {
        [Fact]
        public void SaveModelSavesLoadsAndClearsUnderPersistentDataPath()
        {
            var model = ScriptableObject.CreateInstance<SettingsSaveModel>();
            // With no file present, Load yields the defaults and writes "save_file" to disk.
            model.Load();
            Assert.True(model.file.soundIsOn);
            Assert.True(File.Exists(Path.Combine(dataPath, "save_file")));

            model.file.soundIsOn = false;
            model.Save();
            var reloaded = ScriptableObject.CreateInstance<SettingsSaveModel>();
            reloaded.Load();
            Assert.False(reloaded.file.soundIsOn);

            // After ClearData, the next Load returns the defaults again, so soundIsOn is back to
            // true.
            reloaded.ClearData();
            model.Load();
            Assert.True(model.file.soundIsOn);

            // A file edited to hold a type that no save holds is refused.
            using (var stream = File.Create(Path.Combine(dataPath, "save_file")))
                new BinaryFormatter().Serialize(stream, new System.Version(1, 0));
            Assert.Throws<SerializationException>(() => model.Load());
        }

        [Fact]
        public void CryptHelperDecryptsWhatItEncryptedAndKeepsEmptyEmpty()
        {
            byte[] key = Encoding.ASCII.GetBytes("k3y!k3y!");
            string crypted = CryptHelper.Encrypt("chapter 2 unlocked", key);

            Assert.NotEqual("chapter 2 unlocked", crypted);
            Assert.Equal("chapter 2 unlocked", CryptHelper.Decrypt(crypted, key));
            // Empty input encrypts to an empty string, and null input decrypts to an empty string
            // instead of throwing.
            Assert.Equal(string.Empty, CryptHelper.Encrypt(string.Empty, key));
            Assert.Equal(string.Empty, CryptHelper.Decrypt(null, key));
        }

        [Fact]
        public void DeepCopyIsIndependentOfTheOriginal()
        {
            var data = new UserData { levelIndex = 1, novelVariables = new Dictionary<string, object> { ["rel"] = 3 } };
            data.novelLevel.choicePaths.Add("start.0.");

            // Changing the copy's list and dictionary leaves the original's contents unchanged, so
            // the nested collections are copied rather than shared.
            UserData copy = data.DeepCopy();
            copy.novelLevel.choicePaths.Add("start.1.");
            copy.novelVariables["rel"] = 4;

            Assert.Equal(1, copy.levelIndex);
            Assert.Single(data.novelLevel.choicePaths);
            Assert.Equal(3, data.novelVariables["rel"]);
        }

        [Fact]
        public void ScreenShotIsWrittenUnderTheFrameNumber()
        {
            string folder = Path.Combine(dataPath, "Screenshots");
            Directory.CreateDirectory(folder);
            var capture = new GameObject("Capture").AddComponent<SimpleScreenCapture>();
            capture.screenshotFolderName = folder;
            // Running 7/60 of a second brings the host to frame 7. The capture names its file with
            // that number zero-padded to four digits, giving 0007_shot.png.
            UnityHost.Run(7 / 60f);

            capture.MakeScreenShot();

            byte[] png = File.ReadAllBytes(Path.Combine(folder, "0007_shot.png"));
            // The first four bytes must be the PNG signature.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png[..4]);
        }

        [Fact]
        public void AwaitedTweenResumesOnlyAfterItsDuration()
        {
            // UnityAsync must be initialized before a tween can be awaited.
            UnityAsync.Initialize();
            var target = new GameObject("Target");
            bool resumed = false;
            async void Move()
            {
                await target.transform.DOLocalMoveX(5f, 1f);
                resumed = true;
            }

            Move();
            // At 0.9 s the 1 s tween is still running. Another 0.2 s brings the total to 1.1 s,
            // which passes the end, so the continuation has run and x has reached 5.
            UnityHost.Run(0.9f);
            Assert.False(resumed);
            UnityHost.Run(0.2f);
            Assert.True(resumed);
            Assert.Equal(5f, target.transform.localPosition.x);
        }
    }
}
