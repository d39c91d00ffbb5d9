using System;
using com.JALSAVAN.Framework.Utility;
using System.Globalization;

namespace com.JALSAVAN.SB.Common
{
    public class LicenseData
    {
        /// <summary>
        /// Values are explicit and out of declaration order: Evaluate is 0, Normal 1, ViewOnly 2.
        /// An unassigned LICENSE_MODE therefore holds Evaluate.
        /// </summary>
        public enum LICENSE_MODE
        {
            Normal = 1,
            Evaluate = 0,
            ViewOnly = 2,
            Unkwon = 9999,
        }
        /// <summary>
        /// Only meaningful when LicenseStatus is Fail; None is 0, so an unset value reads as no
        /// error.
        /// </summary>
        public enum LICENSE_ERROR
        {
            None = 0,
            Expired = 1,
            ExceedClient = 2,
            NotAllowedServer = 3,
            ProductkeyProblem = 4,
            Unkwon = 5
        }

        public enum LICENSE_STATUS
        {
            Normal = 0,
            Fail = 1
        }

        /// <summary>
        /// 만료 예정 여부를 반환하거나 설정합니다.
        /// </summary>
        public bool IsExpireWarning
        {
            get;
            set;
        }

        /// <summary>
        /// 라이선스 종류를 반환하거나 설정합니다.
        /// </summary>
        public LICENSE_MODE LicenseMode
        {
            get;
            set;
        }

        /// <summary>
        /// 라이선스 상태를 반환하거나 설정합니다.
        /// </summary>
        public LICENSE_STATUS LicenseStatus
        {
            get;
            set;
        }

        /// <summary>
        /// 라이선스의 상태가 왜 이런지에 대한 이유를 반환합니다. LICENSE_STATUS가 FAIL인 경우에만 해당됩니다.
        /// </summary>
        public LICENSE_ERROR LicenseError
        {
            get;
            set;
        }
        /// <summary>
        /// 제품 식별키를 반환하거나 설정합니다.
        /// </summary>
        public string ProdcutKey
        {
            get;
            set;
        }
        /// <summary>
        /// 라이선스 사용 Server ID를 반환하거나 설정합니다.
        /// </summary>
        public string ServerID
        {
            get;
            set;
        }
        /// <summary>
        /// 라이선스 만료일을 yyyyMMdd 형식으로 반환하거나 설정합니다.
        /// </summary>
        public string ExpiredDate
        {
            get;
            set;
        }

        /// <summary>
        /// 라이선스 만료일을 디스플레이용 형식의 날짜로 반환합니다.
        /// </summary>
        public string ExpiredDateDisplay
        {
            get
            {
                // Parses ExpiredDate with the yyyyMMdd pattern and formats it as a short date for
                // the current UI culture, so the text differs by user language.
                return TypeHelper.GetShortDateString(TypeHelper.GetDateTime(ExpiredDate, "yyyyMMdd"), CultureInfo.CurrentUICulture);
            }
        }


        /// <summary>
        /// 라이선스에 허용되는 Host 개수를 반환하거나 설정합니다.
        /// </summary>
        public int MaxHost
        {
            get;
            set;
        }

        /// <summary>
        /// 라이선스 적용 시작 날짜
        /// </summary>
        public string LicenseStaredDate
        {
            get;
            set;
        }

        /// <summary>
        /// A new instance is an evaluation license in Normal status with no error, no key, server
        /// or dates, and zero allowed hosts.
        /// </summary>
        public LicenseData()
        {
            IsExpireWarning = false;
            LicenseMode = LICENSE_MODE.Evaluate;
            LicenseStatus = LICENSE_STATUS.Normal;
            LicenseError = LICENSE_ERROR.None;
            ProdcutKey = null;
            ServerID = null;
            ExpiredDate = null;
            MaxHost = 0;
            LicenseStaredDate = null;
        }
        public static LICENSE_MODE GetLicenseMode(string licenseModeValue)
        {
            // Enum.Parse is case-sensitive here. It accepts a member name or a number string ("2"
            // gives ViewOnly) and throws on null, empty or unknown names. A number outside the
            // defined values is still accepted rather than mapped to Unkwon.
            return (LICENSE_MODE)Enum.Parse(typeof(LICENSE_MODE), licenseModeValue);
        }
    }
}
