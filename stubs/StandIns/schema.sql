-- Schema of the SQL Server stand-in (SqlServer.cs): the shop database's tables as SQLite tables, and
-- each Garvivo_* stored procedure as a SQLite body in Procedures, written from what its callers pass
-- and read. A body takes the caller's @names as its parameters; its SELECTs are the result sets.

CREATE TABLE SocketList (SocketKey TEXT PRIMARY KEY, IsReqStatus TEXT, IsStatus TEXT, UpdateDate TEXT);
CREATE TABLE KioskSocket (ClientID TEXT PRIMARY KEY, ClientIP TEXT, ClientPort TEXT, NatType INT, HDDDrive TEXT, HDDTotalSpace BIGINT, HDDFreeSpace BIGINT, UpdateDate TEXT);
CREATE TABLE son_Pos (CorpCode TEXT, StCode TEXT, PosNo TEXT, LastUpdate TEXT, PRIMARY KEY (CorpCode, StCode, PosNo));
CREATE TABLE cl_sale (SaleNo TEXT PRIMARY KEY, CorpCode TEXT, StCode TEXT, PosNo TEXT, SaleAmt INT, RegDate TEXT);
CREATE TABLE son_Product (CorpCode TEXT, StCode TEXT, ProductCode TEXT, ProductName TEXT, Price INT, UpdateDate TEXT);
CREATE TABLE son_Customer (CorpCode TEXT, StCode TEXT, CustomerCode TEXT, CustomerName TEXT, UpdateDate TEXT);
CREATE TABLE son_GroupEvent (CorpCode TEXT, StCode TEXT, EventCode TEXT, EventName TEXT, UpdateDate TEXT);
CREATE TABLE Procedures (Name TEXT PRIMARY KEY, Body TEXT);

INSERT INTO Procedures VALUES ('Garvivo_Socket_List', '
SELECT SocketKey, IsReqStatus, IsStatus, UpdateDate FROM SocketList
 WHERE IsStatus = @IsStatus AND (@SocketKey IS NULL OR SocketKey = @SocketKey)');

-- ONLINE adds or stamps the terminal, FINISH sets its status, any other CRUD sets a pending request.
INSERT INTO Procedures VALUES ('Garvivo_Socket_Regist', '
INSERT INTO SocketList (SocketKey, UpdateDate) SELECT @SocketKey, datetime(''now'', ''localtime'') WHERE @CRUD = ''ONLINE''
 ON CONFLICT (SocketKey) DO UPDATE SET UpdateDate = excluded.UpdateDate;
UPDATE SocketList SET IsStatus = @IsStatus WHERE @CRUD = ''FINISH'' AND SocketKey = @SocketKey;
INSERT INTO SocketList (SocketKey, IsReqStatus, IsStatus, UpdateDate)
 SELECT @SocketKey, @IsReqStatus, ''1'', COALESCE(@UpdateDate, datetime(''now'', ''localtime'')) WHERE @CRUD NOT IN (''ONLINE'', ''FINISH'')
 ON CONFLICT (SocketKey) DO UPDATE SET IsReqStatus = excluded.IsReqStatus, IsStatus = ''1'', UpdateDate = excluded.UpdateDate;
SELECT SocketKey, IsReqStatus, IsStatus, UpdateDate FROM SocketList WHERE SocketKey = @SocketKey');

INSERT INTO Procedures VALUES ('Garvivo_Kiosk_Socket_Regist', '
INSERT INTO KioskSocket VALUES (@ClientID, @ClientIP, @ClientPort, @NatType, @HDDDrive, @HDDTotalSpace, @HDDFreeSpace, datetime(''now'', ''localtime''))
 ON CONFLICT (ClientID) DO UPDATE SET ClientIP = excluded.ClientIP, ClientPort = excluded.ClientPort, NatType = excluded.NatType,
 HDDDrive = excluded.HDDDrive, HDDTotalSpace = excluded.HDDTotalSpace, HDDFreeSpace = excluded.HDDFreeSpace, UpdateDate = excluded.UpdateDate;
SELECT ClientID, ClientIP, ClientPort, NatType, HDDDrive, HDDTotalSpace, HDDFreeSpace FROM KioskSocket WHERE ClientID = @ClientID');

-- Stamps the POS's last update; the return status is the number of POS rows written.
INSERT INTO Procedures VALUES ('Garvivo_Pos_Update', '
INSERT INTO son_Pos VALUES (@CorpCode, @StCode, @PosNo, strftime(''%Y-%m-%d %H:%M:%f'', ''now'', ''localtime''))
 ON CONFLICT (CorpCode, StCode, PosNo) DO UPDATE SET LastUpdate = excluded.LastUpdate;
RETURN changes()');

INSERT INTO Procedures VALUES ('Garvivo_Sale_BackUp', '
SELECT * FROM cl_sale WHERE RegDate >= @RegDate ORDER BY RegDate');

INSERT INTO Procedures VALUES ('Garvivo_Pos_Product_Down', '
SELECT * FROM son_Product WHERE CorpCode = @CorpCode AND StCode = @StCode');
INSERT INTO Procedures VALUES ('Garvivo_Pos_Product_Update', '
SELECT * FROM son_Product WHERE CorpCode = @CorpCode AND StCode = @StCode AND UpdateDate >
 COALESCE((SELECT LastUpdate FROM son_Pos WHERE CorpCode = @CorpCode AND StCode = @StCode AND PosNo = @PosNo), '''')');
INSERT INTO Procedures VALUES ('Garvivo_Pos_Customer_Down', '
SELECT * FROM son_Customer WHERE CorpCode = @CorpCode AND StCode = @StCode');
INSERT INTO Procedures VALUES ('Garvivo_Pos_Customer_Update', '
SELECT * FROM son_Customer WHERE CorpCode = @CorpCode AND StCode = @StCode AND UpdateDate >
 COALESCE((SELECT LastUpdate FROM son_Pos WHERE CorpCode = @CorpCode AND StCode = @StCode AND PosNo = @PosNo), '''')');
INSERT INTO Procedures VALUES ('Garvivo_Pos_GroupEvent_Down', '
SELECT * FROM son_GroupEvent WHERE CorpCode = @CorpCode AND StCode = @StCode');
INSERT INTO Procedures VALUES ('Garvivo_Pos_GroupEvent_Update', '
SELECT * FROM son_GroupEvent WHERE CorpCode = @CorpCode AND StCode = @StCode AND UpdateDate >
 COALESCE((SELECT LastUpdate FROM son_Pos WHERE CorpCode = @CorpCode AND StCode = @StCode AND PosNo = @PosNo), '''')');
