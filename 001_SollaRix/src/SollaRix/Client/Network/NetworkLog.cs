/*
 * Wraps Unity's Debug logging for the network layer. The two extension methods turn a container's
 * OpResult into a log level, and the handlers call them after reading a reply. The handlers' catch
 * blocks call HandlerException. No state is kept.
 */
namespace SollaRix.Client.Network
{
    using System;

    using SollaRix.Services.Interfaces;

    using UnityEngine;

    public static class NetworkLog
    {
        public static void Log(string message)
        {
			Debug.Log(message);
        }

        public static void Log(object obj)
        {
			Debug.Log(obj);
        }

        /// <summary>
        /// string.Format throws FormatException if format refers to more arguments than args holds.
        /// </summary>
        public static void Log(string format, params object[] args)
        {
            Log(string.Format(format, args));
        }

        public static void Log(Exception exception)
        {
            Debug.LogException(exception);
        }

        /// <summary>
        /// Logs every listed OpResult, Ok included at info level. Nop goes out as a warning here
        /// but as info in ValidateOpResult.
        /// </summary>
        public static void LogOpResult(this IContainer container, object obj = null)
        {
            if (container == null)
            {
                Debug.LogError("container is null");
                return;
            }

            if (obj == null)
            {
                // Without a label the container's runtime type name is used, e.g.
                // "ShieldProcessContainer OpResult.Error: ...".
                obj = container.GetType().Name;
            }

            // OpResult values not listed in this switch are not logged.
            switch (container.OpResult)
            {
                case Services.Enums.Network.OperationResult.Warning:
                    Debug.LogWarning(string.Format("{0} OpResult.{1}: {2}", obj, container.OpResult, container.DebugMessage));
                    break;

                case Services.Enums.Network.OperationResult.Error:
                    Debug.LogError(string.Format("{0} OpResult.{1}: {2}", obj, container.OpResult, container.DebugMessage));
                    break;

                case Services.Enums.Network.OperationResult.Ok:
                    Debug.Log(string.Format("{0} OpResult.{1}: {2}", obj, container.OpResult, container.DebugMessage));
                    break;

                case Services.Enums.Network.OperationResult.Nop:
                    Debug.LogWarning(string.Format("{0} OpResult.{1}: {2}", obj, container.OpResult, container.DebugMessage));
                    break;
            }
        }

        /// <summary>
        /// Returns false only for Error. Ok returns early without logging, while Warning and Nop
        /// are logged and still return true. The handlers shown ignore the return value.
        /// </summary>
        public static bool ValidateOpResult(this IContainer container, object obj = null)
        {
            if (container == null)
            {
                Debug.LogError("container is null");
                return true;
            }

            if (container.OpResult == Services.Enums.Network.OperationResult.Ok) return true;

            if (obj == null)
            {
                obj = container.GetType().Name;
            }

            switch (container.OpResult)
            {
                case Services.Enums.Network.OperationResult.Warning:
                    Debug.LogWarning(string.Format("{0} OpResult.{1}: {2}", obj, container.OpResult, container.DebugMessage));
                    break;

                case Services.Enums.Network.OperationResult.Error:
                    Debug.LogError(string.Format("{0} OpResult.{1}: {2}", obj, container.OpResult, container.DebugMessage));
                    return false;

                case Services.Enums.Network.OperationResult.Nop:
                    Debug.Log(string.Format("{0} OpResult.{1}: {2}", obj, container.OpResult, container.DebugMessage));
                    break;
            }

            return true;
        }

        /// <summary>
        /// Writes two entries: an error naming the op type, then the exception with its stack trace
        /// through LogException.
        /// </summary>
        public static void HandlerException(object opType, Exception exception)
        {
            Debug.LogError(string.Format("Catched exception handling operation type {0}", opType));
            Debug.LogException(exception);
        }
    }
}
