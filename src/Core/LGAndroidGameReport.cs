/*
 * Forwards game analytics events from managed code to a Java helper class on Android. Each
 * override passes its arguments unchanged and in the same order to the static Java method with the
 * matching camelCase name. The calls go through the helper object held in the shared static field
 * and return nothing to the caller.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    public class LGAndroidGameReport : LGAbsGameReport
    {
        public override void OnEventRegister(string method, bool isSuccess)
        {
            // Unity builds the Java signature from the managed argument types (string to String,
            // bool to boolean, int to int). The Java method must therefore take exactly these
            // types in this order, or the call fails at run time.
            instance.CallStatic("onEventRegister", method, isSuccess);
        }

        public override void OnEventLogin(string method, bool isSuccess)
        {
            instance.CallStatic("onEventLogin", method, isSuccess);
        }

        public override void OnEventPurchase(string contentType, string contentName, string contentId,
            int contentNumber, string paymentChannel, string currency, bool isSuccess, int currencyAmount)
        {
            // The eight arguments go across in declaration order, so reordering the parameters
            // here changes the JNI signature sent to Java.
            instance.CallStatic("onEventPurchase", contentType, contentName, contentId, contentNumber, paymentChannel,
                currency, isSuccess, currencyAmount);
        }

        public override void OnEventAccessAccount(string accountType, bool isSuccess)
        {
            instance.CallStatic("onEventAccessAccount", accountType, isSuccess);
        }

        public override void OnEventQuest(string questId, string questType, string questName, int questNo,
            bool isSuccess, string description)
        {
            instance.CallStatic("onEventQuest", questId, questType, questName, questNo, isSuccess, description);
        }

        public override void OnEventUpdateLevel(int level)
        {
            instance.CallStatic("onEventUpdateLevel", level);
        }

        public override void OnEventCreateGameRole(string gameRoleId)
        {
            instance.CallStatic("onEventCreateGameRole", gameRoleId);
        }

        public override void OnEventCheckOut(string contentType, string contentName, string contentId,
            int contentNumber,
            bool isVirtualCurrency, string virtualCurrency, string currency, bool isSuccess, int currencyAmount)
        {
            // The nine arguments keep the managed parameter order, with isVirtualCurrency coming
            // before the two currency strings.
            instance.CallStatic("onEventCheckOut", contentType, contentName, contentId, contentNumber,
                isVirtualCurrency,
                virtualCurrency, currency, isSuccess, currencyAmount);
        }

        public override void OnEventAddToFavorite(string contentType, string contentName, string contentId,
            int contentNumber,
            bool isSuccess)
        {
            instance.CallStatic("onEventAddToFavorite", contentType, contentName, contentId, contentNumber, isSuccess);
        }

        public override void OnEventAccessPaymentChannel(string paymentChannel, bool isSuccess)
        {
            instance.CallStatic("onEventAccessPaymentChannel", paymentChannel, isSuccess);
        }

        public override void OnEventAddCart(string contentType, string contentName, string contentId,
            int contentNumber,
            bool isSuccess)
        {
            instance.CallStatic("onEventAddCart", contentType, contentName, contentId, contentNumber, isSuccess);
        }

        public override void OnEventViewContent(string contentType, string contentName, string contentId)
        {
            instance.CallStatic("onEventViewContent", contentType, contentName, contentId);
        }

        /// <summary>
        /// The static initializer builds this before first use, so the Java object is created once
        /// and shared by every instance of this class. CallStatic on it targets static methods of
        /// its Java class.
        /// </summary>
        static AndroidJavaObject instance =
            new AndroidJavaObject("com.fenvadex.applog.game.GameReportHelper");
    }
}
