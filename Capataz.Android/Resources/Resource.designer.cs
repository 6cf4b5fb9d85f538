[assembly: Android.Runtime.ResourceDesigner("Capataz.Resource", IsApplication = true)]

namespace Capataz
{
    /// <summary>
    /// Los ids de los recursos de Resources/ (lo que generaría aapt).
    /// </summary>
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int baseline_album_black_36 = 0x7f080001;
            public const int baseline_drafts_24 = 0x7f080002;
            public const int ic_delete_24dp = 0x7f080003;
            public const int outline_mail_24 = 0x7f080004;
        }

        public partial class Id
        {
            public const int desdehaciaTextView = 0x7f0b0001;
            public const int fechaTextView = 0x7f0b0002;
            public const int horaTextView = 0x7f0b0003;
            public const int imageView = 0x7f0b0004;
            public const int titleTextView = 0x7f0b0005;
        }

        public partial class Layout
        {
            public const int msgs_view = 0x7f0e0001;
        }

        public partial class Mipmap
        {
            public const int appicon = 0x7f0f0001;
            public const int ic_stat_new = 0x7f0f0002;
            public const int ic_stat_poncho = 0x7f0f0003;
        }

        public partial class String
        {
            public const int app_name = 0x7f130001;
            public const int error_hard_refuse_phone_permission = 0x7f130002;
            public const int error_no_phone_permission = 0x7f130003;
        }
    }
}
