using System;
using System.Management;

namespace com.JALSAVAN.Framework.WMI.WQLData
{
    /// <summary>
    /// WMI에서 Data 형식이 DateTime 일때 쓰이는 Class
    /// </summary>
    public class WMIDateTime
    {
        /// <summary>
        /// 변환된 DateTime 값
        /// </summary>
        private System.DateTime m_DateTime;

        /// <summary>
        /// WMIDateTime 생성자
        /// </summary>
        /// <param name="dt">변환된 DateTime 값</param>
        private WMIDateTime(System.DateTime dt)
        {
            m_DateTime = dt;
        }

        /// <summary>
        /// DMTF 형식의 날짜 문자열을 변환하여 WMIDateTime 을 생성하는 함수
        /// </summary>
        /// <param name="DMTF_DateTime">DMTF 형식의 날짜 문자열</param>
        /// <returns></returns>
        public static WMIDateTime Parse(string DMTF_DateTime)
        {
            // Expects a DMTF string such as "20090811123000.000000+540"; malformed text throws
            // from the converter, and no WMIDateTime is created.
            return new WMIDateTime(ManagementDateTimeConverter.ToDateTime(DMTF_DateTime));
        }

        /// <summary>
        /// 변환된 Datetime Data Return
        /// </summary>
        public System.DateTime DateTime
        {
            get
            {
                return m_DateTime;
            }
        }
    }
}
