/*
 * Defines the command codes carried in SocketMessage.SendMode, which tell the receiver what a
 * message asks for or reports. The members are grouped by area: market and order jobs, login and
 * window state, file server transfers and errors, peer-to-peer checks, messaging, and shutdown. No
 * member has an explicit value, so the numbers run from 0 upward in declaration order.
 */
namespace ralmeTo.Common.MsgWin32
{
    #region Command
	/// <summary>
	/// The numbers depend only on member order. Inserting a member renumbers every member after it.
	/// For example, Login is 21, and adding one member above it makes Login 22. Messages are
	/// binary-serialized by CompressConfig, so sender and receiver must be built with the same
	/// member order, or a received number maps to a different command.
	/// </summary>
	public enum Command 
	{
        /// <summary>
        /// Application is 0, which is also the default enum value, so a SocketMessage whose
        /// SendMode was never set reads as Application.
        /// </summary>
        Application,            // 어플리케이션 업데이트
        AutoGoodsUpLoad,        // 자동 상품 등록(G,A,P)
        SupplierOrder,          // 수집
        SellerOrder,            // 판매자 확인
        GoodsUpLoad,            // 상품 단일 등록(G,A,P)
        GoodsStatus,            // 상품 상호변경(G,A,P)
        OrderRequest,           // 판매자 주문요청
        OrderReLoad,            // 판매자 재요청
        ReadyOrder,             // 배송 준비
        OrderClaimCheck,        // 반품/취소
        AlertRequest,           // 판매자 답변 대기
        MarketSoldOutDeleteStart, // 품절상품 삭제
        MarketExcelDelete,      // 선택상품 삭제
        MarketGoodsUpDate,      // 가격(재고) 일괄 수정
        MarketCollection,       // 상품 수집
        GodoDistinctProc,       // 새글 확인
        
        /// 로그인
        CorpCheck,              // Id 체크
        /// <summary>
        /// The triple-slash group labels in this enum are ordinary comments and create no nesting;
        /// CorpCheck above continues the count at 16.
        /// </summary>
        MarketIdSetting,        // 마켓 정보
        IsMMS,                  // sms 메시지 유무
        MarketAllSoldOutDelete, // 품절상품 완전 삭제
        
        UserInfoReflach,        // 회원수정, 옵션수정
        Login,                  // 로그인
        Logout,                 // 로그아웃
        IsTopMost,              // 타이틀바 변경
        IsTopMost_False,        // 타이틀바 변경

        /// File Server
        FolderFile,             // 폴더삭제
        FileList,               // 한개 파일 리스트
        FolderFileList,         // 여러개 파일 리스트
        FileReView,             // 한개 파일 보기
        DownViewFile,           // 여러개 파일 리스트중 한개 파일 보기
        DownViewFileList,       // 여러개 파일 리스트
        FolderError,            // 폴더 정보 Error
        FileError,              // 파일 정보 Error

        TotalSearch,            // 전체 파일 리스트
        TotalSearchList,        // 특정 파일 리스트
        FileDownLoad,           // 한개 파일 다운로드
        FileDownCheck,          // 다운로드 최종 정보
        FileDownList,           // 여러개 파일 다운로드
        NotFile,                // 파일 없슴
        DownFail,               // 다운로드 실패
        DownOk,                 // 다운로드 성공

        FileUpLoad,             // 한개 파일 업로드
        FileUpLoadList,         // 여러개 파일 업로드
        FileUpLoadFail,         // 업로드 실패
        FileFullSize,           // 파일 용량 부족

        ///P2PClient
        PORTCHECK,              // 상대배드 접속
        TCPOK,                  // 상대배드 유튜브 속도 정보
        UDPOK,                  // 상대배드 크롬 속도 정보
        PORTFAIL,               // 상대배드 접속실패
        FolderUpInfo,           // 폴더 정보
        FolderUpEdit,           // 폴더 정보 수정
        FolderUpAdd,            // 폴더 추가
        FolderUpLoad,           // 폴더 업로드
        FolderUpLoadFail,       // 폴더 업로드 실패

        SendMsg,                // 메세지 전송

        IsAdult,                // 성인인증
        ContentRe,              // 사진 업로드 갯수
        ContentEnd,             // 사진 업로드 완료
        CallNo,                 // 통화버튼
        TongStart,              // ip정보 + 확인메세지

        P2PServerCheck,         // 자신의 위치 확인
        P2PServerOk,            // 접속 성공
        P2PServerNo,            // 접속 실패

        Broadcast,             // Broadcast
        /// <summary>
        /// Error is 64 in the current order.
        /// </summary>
        Error,                 // 잘못된 명령 메시지

        ///etc
        DeConnect,             // 서버로 부터 메시지 보내기
        Noop,                  // 서버로 부터 메시지 받기 시작
        Memo,                  // Memo 정보
        /// <summary>
        /// None is 68, not 0, so an unset SendMode is never None.
        /// </summary>
        None,                  // nonshow
        /// <summary>
        /// Exit is the last member, 69; members added after it keep every existing number.
        /// </summary>
        Exit                   // 종료
    }
    #endregion
}
