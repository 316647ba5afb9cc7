/*
 * Moves callbacks from other threads onto Unity's main thread. Any thread enqueues an action into
 * one static concurrent queue, and the dispatcher component in the scene runs the queued actions
 * from its Update, oldest first. Awake and OnDestroy keep Instance pointing at the live component.
 */
using System;
using System.Collections.Concurrent;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// 把Java线程上的回调切换到Unity主线程执行
    /// </summary>
    public class UnityDispatcher : MonoBehaviour
    {
        /// <summary>
        /// 任务来源
        /// </summary>
        public enum TaskTag
        {
            Init,
            AD,
            Other
        }

        private static readonly ConcurrentQueue<Action> Tasks = new ConcurrentQueue<Action>();

        /// <summary>
        /// 场景中的分发器，没有时为null
        /// </summary>
        internal static UnityDispatcher Instance { get; private set; }

        /// <summary>
        /// 投递任务，在下一帧的主线程中按投递顺序执行（线程安全）
        /// </summary>
        public static void PostTask(Action task)
        {
            Tasks.Enqueue(task);
        }

        /// <summary>
        /// 投递带来源标记的任务
        /// </summary>
        public static void PostTask(Action task, TaskTag tag)
        {
            PostTask(task);
        }

        private void Awake()
        {
            Instance = this;
        }

        private void Update()
        {
            // The queue length is read once per frame, so tasks posted while this loop runs wait
            // for the next frame. For example, with 3 tasks queued at the start, at most 3 run. A
            // task that throws ends this frame's loop, and the tasks behind it stay queued.
            for (var count = Tasks.Count; count > 0 && Tasks.TryDequeue(out var task); count--)
            {
                task?.Invoke();
            }
        }

        private void OnDestroy()
        {
            // Awake lets the most recent component take Instance, so an older dispatcher being
            // destroyed must not clear it.
            if (Instance == this)
            {
                Instance = null;
            }
        }
    }
}
