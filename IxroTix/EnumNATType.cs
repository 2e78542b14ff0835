namespace IxroTix
{
    /// <summary>
    /// Values are stored numerically in the database, so existing numbers must not be reordered.
    /// </summary>
    public enum EnumNATType
    {
        /// <summary>NAT 타입 확인되지 않음</summary>
        Unknown = 0,

        /// <summary>UDP 통신이 차단됨</summary>
        UDPBlocked = 1,

        /// <summary>Full Cone NAT: 포트 개방, 매핑된 IP/포트가 동일</summary>
        FullCone = 2,

        /// <summary>Restricted Cone NAT: 포트 개방, but 특정 상대방만 허용</summary>
        RestrictedCone = 3,

        /// <summary>Port-Restricted Cone: 포트 개방, but 매핑된 IP/포트에서만 데이터 수신</summary>
        PortRestrictedCone = 4,

        /// <summary>Symmetric NAT: 포트 제한, 매핑된 IP/포트가 서버마다 변경됨</summary>
        Symmetric = 5,

        /// <summary>정보 오류(검출 중 에러 발생)</summary>
        Error = 6
    }
}
