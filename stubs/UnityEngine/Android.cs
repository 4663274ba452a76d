// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject). There is no device:
// the bridge answers only the Java names that the privacy-notice check asks for, with the values in
// Host (by default this machine: no SIM, no mobile network, its own time zone id), and Android's
// constant values; any other name throws, as a missing Java member would.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;

        internal AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public T Call<T>(string methodName, params object[] args) => (T)Answer(methodName, args);
        public T GetStatic<T>(string fieldName) => (T)Answer(fieldName, null);
        public T CallStatic<T>(string methodName, params object[] args) => (T)Answer(methodName, args);

        object Answer(string member, object[] args)
        {
            switch (className + "." + member)
            {
                case "com.unity3d.player.UnityPlayer.currentActivity":
                    return new AndroidJavaObject("android.app.Activity");
                case "android.content.Context.TELEPHONY_SERVICE":
                    return "phone";
                case "android.app.Activity.getSystemService" when (string)args[0] == "phone":
                    return new AndroidJavaObject("android.telephony.TelephonyManager");
                case "android.telephony.TelephonyManager.getSimCountryIso":
                    return Host.SimCountry;
                case "android.telephony.TelephonyManager.getNetworkCountryIso":
                    return Host.NetworkCountry;
                case "android.telephony.TelephonyManager.getPhoneType":
                    return Host.PhoneType;
                case "android.telephony.TelephonyManager.PHONE_TYPE_CDMA":
                    return 2;
                case "java.util.TimeZone.getDefault":
                    return new AndroidJavaObject("java.util.TimeZone");
                case "java.util.TimeZone.getID":
                    return Host.TimeZoneId;
                default:
                    throw new InvalidOperationException($"No Java member {className}.{member}");
            }
        }
    }

    public sealed class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
