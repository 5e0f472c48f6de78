// Stand-in for the Unity engine (not the engine): coroutines and what they can yield - null,
// WaitForSeconds, WaitForEndOfFrame, WaitForFixedUpdate, WWW, AsyncOperation, a nested IEnumerator
// or another Coroutine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    /// <summary>A scene load in progress; done once the player loop has run the scene's set-up.</summary>
    public class AsyncOperation : YieldInstruction
    {
        internal bool m_IsDone;
        internal float m_Progress;

        public bool isDone { get { return m_IsDone; } }
        public float progress { get { return m_Progress; } }
    }

    /// <summary>A running routine of a MonoBehaviour, stepped by the player loop.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Phase { Update, FixedUpdate, EndOfFrame }

        private static readonly List<Coroutine> s_Running = new List<Coroutine>();

        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Root;
        private readonly string m_MethodName;
        private readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        private object m_Waiting;
        private int m_WaitFrame;
        private float m_ResumeTime;
        internal bool m_Done;

        private Coroutine(MonoBehaviour owner, IEnumerator root, string methodName)
        {
            m_Owner = owner;
            m_Root = root;
            m_MethodName = methodName;
            m_Stack.Push(root);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (owner == null || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + (owner == null ? "null" : owner.name) + "' is inactive!", owner);
                return null;
            }
            var coroutine = new Coroutine(owner, routine, methodName);
            s_Running.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        /// <summary>
        /// Matches a routine started under this method name, and also any routine whose type name
        /// begins with "&lt;methodName&gt;", so StopCoroutine(name) in this stub can stop a routine
        /// that was started from an IEnumerator. Unity stops only the routines that were started by
        /// name.
        /// </summary>
        internal bool IsNamed(string methodName)
        {
            if (m_MethodName == methodName) return true;
            string typeName = m_Root.GetType().Name;
            return typeName.StartsWith("<" + methodName + ">", StringComparison.Ordinal);
        }

        internal static void Stop(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (Coroutine c in s_Running.ToArray())
                if (c.m_Owner == (object)owner && match(c)) c.Finish();
        }

        internal static void StopAll() { foreach (Coroutine c in s_Running.ToArray()) c.Finish(); }

        private void Finish()
        {
            m_Done = true;
            s_Running.Remove(this);
        }

        /// <summary>Resumes every routine whose wait ends in this phase of the frame.</summary>
        internal static void Resume(Phase phase)
        {
            foreach (Coroutine c in s_Running.ToArray())
            {
                if (c.m_Done) continue;
                if (c.m_Owner == null || !c.m_Owner.gameObject.activeInHierarchy) { c.Finish(); continue; }
                if (c.IsReady(phase)) c.Step();
            }
        }

        private bool IsReady(Phase phase)
        {
            object w = m_Waiting;
            if (w is WaitForFixedUpdate) return phase == Phase.FixedUpdate;
            if (w is WaitForEndOfFrame) return phase == Phase.EndOfFrame;
            if (phase != Phase.Update || Time.frameCount <= m_WaitFrame) return false;
            if (w is WaitForSeconds) return Time.time >= m_ResumeTime;
            if (w is WWW) return ((WWW)w).isDone;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            if (w is Coroutine) return ((Coroutine)w).m_Done;
            return true;
        }

        private void Step()
        {
            while (!m_Done)
            {
                IEnumerator top = m_Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e, m_Owner);
                    Finish();
                    return;
                }
                if (m_Done) return;
                if (!moved)
                {
                    m_Stack.Pop();
                    if (m_Stack.Count == 0) { Finish(); return; }
                    continue;
                }
                object current = top.Current;
                var nested = current as IEnumerator;
                if (nested != null)
                {
                    m_Stack.Push(nested);
                    continue;
                }
                m_Waiting = current;
                m_WaitFrame = Time.frameCount;
                var seconds = current as WaitForSeconds;
                if (seconds != null) m_ResumeTime = Time.time + seconds.m_Seconds;
                return;
            }
        }
    }

    /// <summary>A real HTTP GET of the url, done in the background; coroutines wait on it.</summary>
    public sealed class WWW
    {
        private static readonly HttpClient s_Client = new HttpClient();
        private readonly Task m_Task;
        private byte[] m_Bytes = new byte[0];
        private string m_Error;

        public WWW(string url) { m_Task = Fetch(url); }

        private async Task Fetch(string address)
        {
            try
            {
                using (HttpResponseMessage response = await s_Client.GetAsync(address).ConfigureAwait(false))
                {
                    m_Bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                        m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                m_Error = e.GetBaseException().Message;
            }
        }

        public bool isDone { get { return m_Task.IsCompleted; } }
        public string text { get { return isDone ? System.Text.Encoding.UTF8.GetString(m_Bytes) : string.Empty; } }

        /// <summary>Keeps the downloaded bytes on the texture; nothing is decoded or drawn.</summary>
        public void LoadImageIntoTexture(Texture2D tex)
        {
            if (tex != null && isDone && m_Error == null) tex.m_Data = m_Bytes;
        }
    }
}
