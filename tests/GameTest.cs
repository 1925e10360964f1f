using System;
using System.IO;
using System.Reflection;
using Engine.Core.Asyncs;
using Engine.Unity.Core.Asyncs;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts every test on a fresh engine loop and save folder, and fails it on any error the
    /// host logged.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly string dataPath;

        protected GameTest()
        {
            UnityHost.Reset();
            ResetGameStatics();
            dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            UnityHost.persistentDataPath = dataPath;
        }

        /// <summary>
        /// The game keeps these across scenes; a new start is a new player process.
        /// </summary>
        protected static void ResetGameStatics()
        {
            typeof(UnityAsync).GetField("_isInit", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            AsyncScheduler.Instance.Clear();
        }

        public virtual void Dispose()
        {
            Assert.Empty(UnityHost.errors);
        }
    }
}
