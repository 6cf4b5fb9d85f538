// STAND-IN de las registraciones de Microsoft.Azure.NotificationHubs: el canal del dispositivo (PnsHandle), el id
// que da el hub, los tags y el vencimiento, que pone el hub al guardarla. Sólo los tipos que nombra AzureHub.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Azure.NotificationHubs
{
    public abstract class RegistrationDescription
    {
        protected RegistrationDescription(string pnsHandle, IEnumerable<string> tags = null)
        {
            PnsHandle = pnsHandle;
            Tags = new HashSet<string>(tags ?? Enumerable.Empty<string>());
        }

        public string PnsHandle { get; }

        public string RegistrationId { get; set; }

        public ISet<string> Tags { get; set; }

        public DateTime? ExpirationTime { get; internal set; }

        internal RegistrationDescription Copia()
        {
            var copia = (RegistrationDescription)MemberwiseClone();
            copia.Tags = new HashSet<string>(Tags);
            return copia;
        }
    }

    public class FcmRegistrationDescription : RegistrationDescription
    {
        public FcmRegistrationDescription(string fcmRegistrationId) : this(fcmRegistrationId, null) { }

        // Como el SDK: sin id de FCM, ArgumentNullException.
        public FcmRegistrationDescription(string fcmRegistrationId, IEnumerable<string> tags)
            : base(string.IsNullOrWhiteSpace(fcmRegistrationId) ? throw new ArgumentNullException(nameof(fcmRegistrationId)) : fcmRegistrationId, tags) { }
    }

    public class AppleRegistrationDescription : RegistrationDescription
    {
        public AppleRegistrationDescription(string deviceToken, IEnumerable<string> tags) : base(deviceToken, tags) { }
    }

    public class MpnsRegistrationDescription : RegistrationDescription
    {
        public MpnsRegistrationDescription(string channelUri, IEnumerable<string> tags) : base(channelUri, tags) { }
    }

    public class WindowsRegistrationDescription : RegistrationDescription
    {
        public WindowsRegistrationDescription(string channelUri, IEnumerable<string> tags) : base(channelUri, tags) { }
    }

    public class AdmRegistrationDescription : RegistrationDescription
    {
        private AdmRegistrationDescription() : base(null) { }
    }

    public class BaiduRegistrationDescription : RegistrationDescription
    {
        private BaiduRegistrationDescription() : base(null) { }
    }
}
