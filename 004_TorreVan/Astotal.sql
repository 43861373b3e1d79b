-- Astotal.sql: schema of the main database Data\Astotal.dat (and Data\Init\Astotal.dat),
-- with the master rows that the programs read and nothing in them writes.
--
-- The tables and columns are the ones the code reads or writes.
-- Declared types are the names that the OleDb replacement (stubs/OleDb) maps to ACE's
-- .NET types:
--   TEXT      text or memo         -> String
--   INT       Long Integer         -> Int32
--   SMALLINT  Integer              -> Int16
--   CURRENCY  Currency             -> Decimal
--   DATETIME  Date/Time            -> DateTime
--   BIT       Yes/No               -> Boolean (DEFAULT 0: Access stores No when an INSERT
--                                     leaves the column out, and the code reads it with
--                                     Convert.ToBoolean)
--   INTEGER PRIMARY KEY AUTOINCREMENT  AutoNumber (left out on INSERT and read back through
--                                     SELECT @@IDENTITY or later SELECTs)
-- Keys are declared only where the code depends on them: AutoNumber columns, upserts
-- (T_Setting_Info, T_Data_Balance) and MAX()+1 numbering (T_COM_Result_Deposit/Paid).
--
-- Format: plain SQL. Each statement ends with a semicolon at the end of its last line,
-- no semicolon appears anywhere else (not in literals, not in comments), and comments are
-- whole '-- ' lines. The file runs through 'sqlite3 db < Astotal.sql' and through a program
-- that splits it at each line-ending semicolon.

-- ---------------------------------------------------------------- masters

-- Accounts. Account_ID is an AutoNumber (DBMove inserts without it and reads it back).
CREATE TABLE M_Account (
    Account_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Account_CD TEXT,
    Account_DIV TEXT,
    Bank_CD TEXT,
    Branch_NO TEXT,
    Account_Memo TEXT,
    Yokin_Kind_CD TEXT,
    Original_Yokin_Kind_CD TEXT,
    Yokin_Kind TEXT,
    Yokin_Kind_Account_NO TEXT,
    Account_NO TEXT,
    Method_DIV TEXT,
    Each_Transfer_Flag TEXT,
    COM_Type TEXT,
    Subscriber_NO TEXT,
    Account_Name TEXT,
    Inquiry_Password_DIV TEXT,
    Inquiry_Password TEXT,
    Transfer_Password_DIV TEXT,
    Transfer_Password TEXT,
    Cancel_Password_DIV TEXT,
    Cancel_Password TEXT,
    Approval_Password_DIV TEXT,
    Approval_Password TEXT
);

CREATE TABLE M_Bank (
    Bank_CD TEXT,
    Bank_Name TEXT,
    Bank_Name_Kana TEXT,
    Connection_DIV TEXT,
    Access_NO TEXT
);

CREATE TABLE M_Branch (
    Bank_CD TEXT,
    Branch_NO TEXT,
    Branch_Name TEXT,
    Branch_Name_Kana TEXT
);

-- Deposit kinds: internal kind code -> kind division
-- ('0' other, '1' ordinary, '2' current, '3' tax reserve, '4' savings, '5' notice).
CREATE TABLE M_Yokin_Kind (
    Yokin_Kind_CD TEXT,
    Yokin_Kind_DIV TEXT
);

CREATE TABLE M_Receiver_NO (
    From_Account_ID INT,
    To_Account_ID INT,
    Receiver_NO TEXT
);

CREATE TABLE M_Access_Point (
    Access_Point_NO TEXT,
    Area_Name TEXT,
    Zone_Name TEXT
);

-- Service codes shown by the EachCOM service menu (grouped by Business_DIV, the text of the
-- parent node, in Display_SEQ order) and named by PBSBusiness.GetServiceName.
CREATE TABLE M_Service_Code (
    Service_CD TEXT,
    Business_DIV TEXT,
    Service_Name TEXT,
    Display_SEQ INT
);

CREATE TABLE M_Modem (
    Modem_NO TEXT,
    Modem_Name TEXT,
    AT_Command TEXT
);

-- ---------------------------------------------------------------- settings and logs

CREATE TABLE T_Setting_Info (
    Section_Name TEXT,
    Key_Name TEXT,
    Setting_Info TEXT,
    PRIMARY KEY (Section_Name, Key_Name)
);

CREATE TABLE T_Operate_Log (
    REC_NO INTEGER PRIMARY KEY AUTOINCREMENT,
    User_DIV TEXT,
    User_ID TEXT,
    User_Name TEXT,
    Operate_Datetime DATETIME,
    Business_Name TEXT,
    Operate_Name TEXT
);

CREATE TABLE T_COM_Trace_Log (
    Trace_Datetime DATETIME,
    Trace_SEQ INT,
    COM_Type TEXT,
    Trace_Data TEXT
);

CREATE TABLE T_COM_Error_Log (
    Receive_Datetime DATETIME,
    Receive_SEQ INT,
    COM_Type TEXT,
    Receive_Data TEXT
);

-- ---------------------------------------------------------------- balances and statements

-- Latest balance per account. Inquiry_DIV '1' same day, '2' previous day (upsert).
CREATE TABLE T_Data_Balance (
    Account_ID INT,
    Inquiry_DIV TEXT,
    Balance_REQ_Datetime DATETIME,
    Balance CURRENCY,
    Balance_DIV TEXT,
    Paid_Balance CURRENCY,
    Draw_Money_DIV TEXT,
    Draw_Money CURRENCY,
    PRIMARY KEY (Account_ID, Inquiry_DIV)
);

CREATE TABLE T_Data_Paid_Balance (
    Account_ID INT,
    Regist_SEQ SMALLINT,
    Inquiry_DIV TEXT,
    Account_Branch_NO TEXT,
    Balance_REQ_Datetime DATETIME,
    Balance CURRENCY,
    Balance_DIV TEXT,
    Paid_Balance CURRENCY,
    Draw_Money_DIV TEXT,
    Draw_Money CURRENCY
);

CREATE TABLE T_Data_IO (
    Account_ID INT,
    Regist_SEQ SMALLINT,
    REC_DIV TEXT,
    Trade_DIV TEXT,
    Trade_NO TEXT,
    Trade_Detail_DIV TEXT,
    Handling_Date TEXT,
    Reckon_Date TEXT,
    Paid_Money CURRENCY,
    Deposit_Money CURRENCY,
    Balance CURRENCY,
    Paycheck_DIV TEXT,
    Outline TEXT,
    Collect_Count INT,
    Collect_NO TEXT,
    Demand_NO TEXT,
    Bank_Name TEXT,
    Branch_Name TEXT,
    Transfer_Message TEXT,
    Notes TEXT,
    Paid_Sum_Count INT,
    Deposit_Sum_Count INT,
    Resend_DIV TEXT
);

-- ---------------------------------------------------------------- communication work tables

CREATE TABLE T_COM_Result_Balance (
    Account_ID INT,
    COM_Target BIT DEFAULT 0,
    Status TEXT,
    COM_Result_CD TEXT,
    Status_CD TEXT,
    Balance_REQ_Datetime DATETIME,
    Balance CURRENCY,
    Balance_DIV TEXT,
    Paid_Balance CURRENCY,
    Draw_Money_DIV TEXT,
    Draw_Money CURRENCY,
    Error_Message TEXT
);

CREATE TABLE T_COM_Result_IO (
    Account_ID INT,
    COM_Target BIT DEFAULT 0,
    From_Trade_NO TEXT,
    To_Trade_NO TEXT,
    Inquiry_REQ_Datetime DATETIME,
    Status TEXT,
    COM_Result_CD TEXT,
    Status_CD TEXT,
    Head_Outline TEXT,
    Account_NO TEXT,
    Error_Message TEXT
);

-- Detail_Branch_NO is numbered MAX()+1 per Detail_NO.
CREATE TABLE T_COM_Result_Deposit (
    Detail_NO INT,
    Detail_Branch_NO SMALLINT,
    Out_Account_ID INT,
    In_Account_ID INT,
    Unitcount SMALLINT,
    Sum_Money CURRENCY,
    Transfer_Message TEXT,
    Deposit_REQ_Datetime DATETIME,
    Fee_DIV TEXT,
    Transfer_Fee CURRENCY,
    Accept_NO TEXT,
    Finalized_Status TEXT,
    Transfer_Status TEXT,
    Finalized_Accept_DIV TEXT,
    Transfer_Accept_DIV TEXT,
    Transfer_Finalized_Date TEXT,
    COM_Result_CD TEXT,
    Status_CD TEXT,
    Error_Message TEXT,
    COM_Target BIT DEFAULT 0,
    PRIMARY KEY (Detail_NO, Detail_Branch_NO)
);

-- Detail_Branch_NO is numbered MAX()+1 per Detail_NO.
CREATE TABLE T_COM_Result_Paid (
    Detail_NO INT,
    Detail_Branch_NO SMALLINT,
    Out_Account_ID INT,
    In_Account_ID INT,
    Deposit_NO TEXT,
    Paid_Money CURRENCY,
    Transfer_Message TEXT,
    Paid_REQ_Datetime DATETIME,
    Fee_DIV TEXT,
    Transfer_Fee CURRENCY,
    Accept_NO TEXT,
    Tax CURRENCY,
    Interest CURRENCY,
    After_Tax_Interest CURRENCY,
    National_Tax CURRENCY,
    Local_Tax CURRENCY,
    Finalized_Status TEXT,
    Transfer_Status TEXT,
    Finalized_Accept_DIV TEXT,
    Transfer_Accept_DIV TEXT,
    Transfer_Finalized_Date TEXT,
    COM_Result_CD TEXT,
    Status_CD TEXT,
    Error_Message TEXT,
    COM_Target BIT DEFAULT 0,
    PRIMARY KEY (Detail_NO, Detail_Branch_NO)
);

CREATE TABLE T_COM_Result_Transfer (
    Detail_NO INT,
    Detail_Branch_NO SMALLINT,
    Out_Account_ID INT,
    In_Account_ID INT,
    Finalized_Status TEXT,
    Transfer_Status TEXT,
    COM_Result_CD TEXT,
    Status_CD TEXT,
    Transfer_Money CURRENCY,
    Transfer_Fee CURRENCY,
    Transfer_Fee_DIV TEXT,
    Transfer_Message TEXT,
    Transfer_REQ_Datetime DATETIME,
    Accept_NO TEXT,
    Finalized_Accept_DIV TEXT,
    Transfer_Accept_DIV TEXT,
    Transfer_Finalized_Date TEXT,
    Error_Message TEXT,
    COM_Target BIT DEFAULT 0
);

-- ---------------------------------------------------------------- groups

CREATE TABLE T_Group_Manage_Balance (
    Group_NO TEXT,
    Group_Name TEXT,
    Update_Datetime DATETIME
);

CREATE TABLE T_Group_Manage_IO (
    Group_NO TEXT,
    Group_Name TEXT,
    Update_Datetime DATETIME
);

CREATE TABLE T_Group_Manage_Deposit (
    Group_NO TEXT,
    Group_Name TEXT,
    Update_Datetime DATETIME
);

CREATE TABLE T_Group_Manage_Paid (
    Group_NO TEXT,
    Group_Name TEXT,
    Update_Datetime DATETIME
);

CREATE TABLE T_Group_Manage_Transfer (
    Group_NO TEXT,
    Group_Name TEXT,
    Update_Datetime DATETIME
);

CREATE TABLE T_Group_Detail_Balance (
    Group_NO TEXT,
    Account_ID INT
);

CREATE TABLE T_Group_Detail_IO (
    Group_NO TEXT,
    Account_ID INT
);

CREATE TABLE T_Group_Detail_Deposit (
    Detail_NO INTEGER PRIMARY KEY AUTOINCREMENT,
    Group_NO TEXT,
    Out_Account_ID INT,
    In_Account_ID INT
);

CREATE TABLE T_Group_Detail_Paid (
    Detail_NO INTEGER PRIMARY KEY AUTOINCREMENT,
    Group_NO TEXT,
    Out_Account_ID INT,
    In_Account_ID INT
);

-- Transfer_Method '0' registered / '1' each time, Fee_Share '1' own / '2' payee.
CREATE TABLE T_Group_Detail_Transfer (
    Detail_NO INTEGER PRIMARY KEY AUTOINCREMENT,
    Group_NO TEXT,
    Out_Account_ID INT,
    In_Account_ID INT,
    Transfer_Method TEXT,
    DES_Money CURRENCY,
    Fee_Share TEXT,
    In_Account_Name TEXT,
    Transfer_Message TEXT
);

-- ---------------------------------------------------------------- result groups (history)

CREATE TABLE T_Group_RK_Manage_Deposit (
    Result_Group_NO INTEGER PRIMARY KEY AUTOINCREMENT,
    Group_NO TEXT,
    Group_Name TEXT,
    Service_CD TEXT,
    DES_Date TEXT,
    Result_Memo TEXT,
    Update_Datetime DATETIME
);

CREATE TABLE T_Group_RK_Manage_Paid (
    Result_Group_NO INTEGER PRIMARY KEY AUTOINCREMENT,
    Group_NO TEXT,
    Group_Name TEXT,
    Service_CD TEXT,
    DES_Date TEXT,
    Result_Memo TEXT,
    Update_Datetime DATETIME
);

CREATE TABLE T_Group_RK_Manage_Transfer (
    Result_Group_NO INTEGER PRIMARY KEY AUTOINCREMENT,
    Group_NO TEXT,
    Group_Name TEXT,
    Service_CD TEXT,
    DES_Date TEXT,
    Result_Memo TEXT,
    Inquiry_DIV TEXT,
    Update_Datetime DATETIME
);

CREATE TABLE T_Group_RK_Detail_Deposit (
    Result_Group_NO INT,
    Detail_NO INT,
    Detail_Branch_NO SMALLINT,
    Out_Account_CD TEXT,
    In_Account_CD TEXT,
    Out_Bank_CD TEXT,
    Out_Bank_Name TEXT,
    Out_Bank_Name_Kana TEXT,
    Out_Branch_NO TEXT,
    Out_Branch_Name TEXT,
    Out_Branch_Name_Kana TEXT,
    Out_Account_Memo TEXT,
    Out_Yokin_Kind_DIV TEXT,
    Out_Yokin_Kind TEXT,
    Out_Yokin_Kind_Account_NO TEXT,
    Out_Account_NO TEXT,
    Out_Subscriber_NO TEXT,
    Out_COM_Type TEXT,
    Out_Method_DIV TEXT,
    Inquiry_Password TEXT,
    Transfer_Password TEXT,
    Cancel_Password_DIV TEXT,
    Cancel_Password TEXT,
    Approval_Password_DIV TEXT,
    Approval_Password TEXT,
    In_Bank_CD TEXT,
    In_Bank_Name TEXT,
    In_Bank_Name_Kana TEXT,
    In_Branch_NO TEXT,
    In_Branch_Name TEXT,
    In_Branch_Name_Kana TEXT,
    In_Account_Memo TEXT,
    In_Yokin_Kind_DIV TEXT,
    In_Yokin_Kind TEXT,
    In_Yokin_Kind_Account_NO TEXT,
    Unitcount SMALLINT,
    Transfer_Message TEXT,
    Deposit_REQ_Datetime DATETIME,
    Sum_Money CURRENCY,
    Fee_DIV TEXT,
    Transfer_Fee CURRENCY,
    Accept_NO TEXT,
    Finalized_Status TEXT,
    Transfer_Status TEXT,
    Finalized_Accept_DIV TEXT,
    Transfer_Accept_DIV TEXT,
    Transfer_Finalized_Date TEXT,
    Finalized_Date TEXT,
    COM_Result_CD TEXT,
    Status_CD TEXT,
    Error_Message TEXT,
    COM_Target BIT DEFAULT 0,
    Cancel_Datetime DATETIME,
    Cancel_Status TEXT,
    Cancel_Accept_DIV TEXT,
    Cancel_Finalized_Date TEXT
);

CREATE TABLE T_Group_RK_Detail_Paid (
    Result_Group_NO INT,
    Detail_NO INT,
    Detail_Branch_NO SMALLINT,
    Out_Account_CD TEXT,
    In_Account_CD TEXT,
    Out_Bank_CD TEXT,
    Out_Bank_Name TEXT,
    Out_Bank_Name_Kana TEXT,
    Out_Branch_NO TEXT,
    Out_Branch_Name TEXT,
    Out_Branch_Name_Kana TEXT,
    Out_Account_Memo TEXT,
    Out_Yokin_Kind_DIV TEXT,
    Out_Yokin_Kind TEXT,
    Out_Yokin_Kind_Account_NO TEXT,
    Out_Account_NO TEXT,
    Out_Subscriber_NO TEXT,
    Out_COM_Type TEXT,
    Out_Method_DIV TEXT,
    Inquiry_Password TEXT,
    Transfer_Password TEXT,
    Cancel_Password_DIV TEXT,
    Cancel_Password TEXT,
    Approval_Password_DIV TEXT,
    Approval_Password TEXT,
    In_Bank_CD TEXT,
    In_Bank_Name TEXT,
    In_Bank_Name_Kana TEXT,
    In_Branch_NO TEXT,
    In_Branch_Name TEXT,
    In_Branch_Name_Kana TEXT,
    In_Account_Memo TEXT,
    In_Yokin_Kind_DIV TEXT,
    In_Yokin_Kind TEXT,
    In_Yokin_Kind_Account_NO TEXT,
    Paid_REQ_Datetime DATETIME,
    Deposit_NO TEXT,
    Paid_Money CURRENCY,
    Transfer_Message TEXT,
    Fee_DIV TEXT,
    Transfer_Fee CURRENCY,
    Accept_NO TEXT,
    Tax CURRENCY,
    Interest CURRENCY,
    After_Tax_Interest CURRENCY,
    National_Tax CURRENCY,
    Local_Tax CURRENCY,
    Finalized_Status TEXT,
    Transfer_Status TEXT,
    Finalized_Accept_DIV TEXT,
    Transfer_Accept_DIV TEXT,
    Transfer_Finalized_Date TEXT,
    Finalized_Date TEXT,
    COM_Result_CD TEXT,
    Status_CD TEXT,
    Error_Message TEXT,
    COM_Target BIT DEFAULT 0,
    Cancel_Datetime DATETIME,
    Cancel_Status TEXT,
    Cancel_Accept_DIV TEXT,
    Cancel_Finalized_Date TEXT
);

CREATE TABLE T_Group_RK_Detail_Transfer (
    Result_Group_NO INT,
    Detail_NO INT,
    Detail_Branch_NO SMALLINT,
    Out_Account_CD TEXT,
    In_Account_CD TEXT,
    Transfer_Method TEXT,
    DES_Money CURRENCY,
    Fee_Share TEXT,
    In_Account_Name TEXT,
    Transfer_Message TEXT,
    Out_Bank_CD TEXT,
    Out_Bank_Name TEXT,
    Out_Bank_Name_Kana TEXT,
    Out_Branch_NO TEXT,
    Out_Branch_Name TEXT,
    Out_Branch_Name_Kana TEXT,
    Out_Account_Memo TEXT,
    Out_Yokin_Kind_DIV TEXT,
    Out_Yokin_Kind TEXT,
    Out_Yokin_Kind_Account_NO TEXT,
    Out_Account_NO TEXT,
    Out_Subscriber_NO TEXT,
    Out_COM_Type TEXT,
    Out_Method_DIV TEXT,
    Inquiry_Password TEXT,
    Transfer_Password TEXT,
    Cancel_Password_DIV TEXT,
    Cancel_Password TEXT,
    Approval_Password_DIV TEXT,
    Approval_Password TEXT,
    In_Bank_CD TEXT,
    In_Bank_Name TEXT,
    In_Bank_Name_Kana TEXT,
    In_Branch_NO TEXT,
    In_Branch_Name TEXT,
    In_Branch_Name_Kana TEXT,
    In_Account_Memo TEXT,
    In_Yokin_Kind_DIV TEXT,
    In_Yokin_Kind TEXT,
    In_Yokin_Kind_Account_NO TEXT,
    Transfer_REQ_Datetime DATETIME,
    Accept_NO TEXT,
    Transfer_Money CURRENCY,
    Transfer_Fee_DIV TEXT,
    Transfer_Fee CURRENCY,
    Finalized_Status TEXT,
    Transfer_Status TEXT,
    Finalized_Accept_DIV TEXT,
    Transfer_Accept_DIV TEXT,
    Transfer_Finalized_Date TEXT,
    Finalized_Date TEXT,
    COM_Result_CD TEXT,
    Status_CD TEXT,
    Error_Message TEXT,
    COM_Target BIT DEFAULT 0,
    Cancel_Datetime DATETIME,
    Cancel_Status TEXT,
    Cancel_Accept_DIV TEXT,
    Cancel_Finalized_Date TEXT
);

CREATE TABLE T_Group_RK_Deposit_Balance (
    Result_Group_NO INT,
    Account_CD TEXT,
    Balance_REQ_Datetime DATETIME,
    Balance CURRENCY,
    Balance_DIV TEXT,
    Paid_Balance CURRENCY,
    Draw_Money_DIV TEXT,
    Draw_Money CURRENCY
);

CREATE TABLE T_Group_RK_Paid_Balance (
    Result_Group_NO INT,
    Account_CD TEXT,
    Account_Branch_NO TEXT,
    Regist_SEQ SMALLINT,
    Balance_REQ_Datetime DATETIME,
    Paid_Balance CURRENCY,
    Balance CURRENCY,
    Balance_DIV TEXT,
    Draw_Money_DIV TEXT,
    Draw_Money CURRENCY
);

CREATE TABLE T_Group_RK_Transfer_Balance (
    Result_Group_NO INT,
    Account_CD TEXT,
    Balance_REQ_Datetime DATETIME,
    Balance CURRENCY,
    Balance_DIV TEXT,
    Paid_Balance CURRENCY,
    Draw_Money_DIV TEXT,
    Draw_Money CURRENCY
);

-- ---------------------------------------------------------------- individual communication (EachCOM)

CREATE TABLE T_Each_Manage_Transfer (
    COM_Datetime DATETIME,
    Service_Name TEXT,
    COM_Type TEXT,
    Bank_CD TEXT,
    Branch_NO TEXT,
    Yokin_Kind_Account_NO TEXT,
    Subscriber_NO TEXT
);

CREATE TABLE T_Each_Manage_Balance (
    COM_Datetime DATETIME,
    Service_Name TEXT,
    COM_Type TEXT,
    Bank_CD TEXT,
    Branch_NO TEXT,
    Yokin_Kind_Account_NO TEXT,
    Subscriber_NO TEXT
);

CREATE TABLE T_Each_Manage_Transfer_Inquiry (
    COM_Datetime DATETIME,
    Service_Name TEXT,
    COM_Type TEXT,
    Bank_CD TEXT,
    Branch_NO TEXT,
    Yokin_Kind_Account_NO TEXT,
    Subscriber_NO TEXT
);

CREATE TABLE T_Each_Manage_Trade_Inquiry (
    COM_Datetime DATETIME,
    Service_Name TEXT,
    COM_Type TEXT,
    Bank_CD TEXT,
    Branch_NO TEXT,
    Yokin_Kind_Account_NO TEXT,
    Subscriber_NO TEXT
);

CREATE TABLE T_Each_Detail_Transfer (
    COM_Datetime DATETIME,
    Detail_NO INT,
    Contact_Name TEXT,
    Bank_Name TEXT,
    Branch_Name TEXT,
    Account_NO_DIV TEXT,
    Yokin_Kind TEXT,
    Account_NO TEXT,
    Trade_DIV TEXT,
    Accept_NO TEXT,
    Status TEXT,
    Accept_DIV TEXT,
    Transfer_Finalized_Date TEXT,
    Deposit_Name TEXT,
    Deposit_Bank TEXT,
    Deposit_Branch TEXT,
    Deposit_Yokin_Kind TEXT,
    Deposit_Account_NO TEXT,
    Deposit_NO TEXT,
    Unitcount INT,
    Deposit_DIV TEXT,
    Transfer_Money CURRENCY,
    Fee_DIV TEXT,
    Fee CURRENCY,
    Tax CURRENCY,
    Interest CURRENCY,
    After_Tax_Interest CURRENCY,
    National_Tax CURRENCY,
    Local_Tax CURRENCY,
    Transfer_Message TEXT
);

CREATE TABLE T_Each_Detail_Balance (
    COM_Datetime DATETIME,
    Detail_NO INT,
    Contact_Name TEXT,
    Bank_Name TEXT,
    Branch_Name TEXT,
    Account_NO_DIV TEXT,
    Yokin_Kind TEXT,
    Account_NO TEXT,
    Account_Branch_NO TEXT,
    Balance_Finalized_Date TEXT,
    Balance_Finalized_Time TEXT,
    Thedate TEXT,
    Thedate_Balance_DIV TEXT,
    Thedate_Balance CURRENCY,
    Thedate_Draw_Money CURRENCY,
    Thedate_Paycheck CURRENCY,
    Thedate_Other_Balance CURRENCY,
    Predate TEXT,
    Predate_Balance_DIV TEXT,
    Predate_Balance CURRENCY,
    Premonth TEXT,
    Premonth_Balance_DIV TEXT,
    Premonth_Balance CURRENCY
);

CREATE TABLE T_Each_Detail_Transfer_Inquiry (
    COM_Datetime DATETIME,
    Detail_NO INT,
    Contact_Name TEXT,
    Bank_Name TEXT,
    Branch_Name TEXT,
    Account_NO_DIV TEXT,
    Yokin_Kind TEXT,
    Account_NO TEXT,
    Trade_DIV TEXT,
    Accept_NO TEXT,
    Transfer_Detail_DIV TEXT,
    Accept_DIV TEXT,
    Transfer_Finalized_Date TEXT,
    Deposit_Name TEXT,
    Deposit_Bank TEXT,
    Deposit_Branch TEXT,
    Deposit_Yokin_Kind TEXT,
    Deposit_Account_NO TEXT,
    Deposit_NO TEXT,
    Unitcount INT,
    Deposit_DIV TEXT,
    Transfer_Money CURRENCY,
    Fee_DIV TEXT,
    Fee CURRENCY,
    Tax CURRENCY,
    Interest CURRENCY,
    After_Tax_Interest CURRENCY,
    National_Tax CURRENCY,
    Local_Tax CURRENCY,
    Transfer_Message TEXT,
    Notes TEXT
);

CREATE TABLE T_Each_Detail_Trade_Inquiry (
    COM_Datetime DATETIME,
    Detail_NO INT,
    REC_DIV TEXT,
    Contact_Name TEXT,
    Bank_Name TEXT,
    Branch_Name TEXT,
    Account_NO_DIV TEXT,
    Yokin_Kind TEXT,
    Account_NO TEXT,
    Resend_DIV TEXT,
    Trade_DIV TEXT,
    Trade_NO TEXT,
    Trade_Detail_DIV INT,
    Handling_Date TEXT,
    Reckon_Date TEXT,
    Paycheck_DIV TEXT,
    Outline TEXT,
    Collect_NO TEXT,
    Demand_NO TEXT,
    Trade_Bank_Name TEXT,
    Trade_Branch_Name TEXT,
    Transfer_Message TEXT,
    Notes TEXT,
    Paid_Money CURRENCY,
    Deposit_Money CURRENCY,
    Balance CURRENCY,
    Collect_Count INT,
    Sum_Count INT
);

-- ================================================================ master rows

-- Schema version checked by PBSVersionUp (Convert.ToSingle, only 7.00 is accepted).
INSERT INTO T_Setting_Info (Section_Name, Key_Name, Setting_Info) VALUES ('DataBase', 'SchemaVersion', '7.00');

-- Deposit kinds. Yokin_Kind_DIV as DBMove and the group screens test it:
-- '0' other (no balance inquiry), '1' ordinary, '2' current, '3' tax reserve,
-- '4' savings, '5' notice deposit (the only kind a notice deposit/payment goes to).
INSERT INTO M_Yokin_Kind (Yokin_Kind_CD, Yokin_Kind_DIV) VALUES ('1', '1');
INSERT INTO M_Yokin_Kind (Yokin_Kind_CD, Yokin_Kind_DIV) VALUES ('2', '2');
INSERT INTO M_Yokin_Kind (Yokin_Kind_CD, Yokin_Kind_DIV) VALUES ('3', '3');
INSERT INTO M_Yokin_Kind (Yokin_Kind_CD, Yokin_Kind_DIV) VALUES ('4', '4');
INSERT INTO M_Yokin_Kind (Yokin_Kind_CD, Yokin_Kind_DIV) VALUES ('5', '5');
INSERT INTO M_Yokin_Kind (Yokin_Kind_CD, Yokin_Kind_DIV) VALUES ('6', '0');
INSERT INTO M_Yokin_Kind (Yokin_Kind_CD, Yokin_Kind_DIV) VALUES ('9', '0');

-- Modems offered for the dial-up (HU) line.
INSERT INTO M_Modem (Modem_NO, Modem_Name, AT_Command) VALUES ('01', '標準モデム', 'ATZ');
INSERT INTO M_Modem (Modem_NO, Modem_Name, AT_Command) VALUES ('02', 'Hayes互換モデム', 'AT&F');
INSERT INTO M_Modem (Modem_NO, Modem_Name, AT_Command) VALUES ('03', 'TA (ISDN)', 'ATZ&D0');

-- Services of the EachCOM menu (ServiceMenuForm) and the batch jobs (GetServiceName).
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('1000', '残高照会', '残高照会', 10);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('1100', '残高照会', '当日残高照会', 20);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('1200', '残高照会', '前日残高照会', 30);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('1300', '残高照会', '前月末残高照会', 40);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('1900', '残高照会', '口座有効性チェック', 50);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('2000', '入出金明細照会', '入金明細', 110);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('2100', '入出金明細照会', '出金明細', 120);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('2200', '入出金明細照会', '入出金明細', 130);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('2300', '入出金明細照会', '入出金明細（ロング）', 140);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('2400', '入出金明細照会', '入金明細照会', 150);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('2500', '入出金明細照会', '出金明細照会', 160);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('2600', '入出金明細照会', '入出金明細照会', 170);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('2700', '入出金明細照会', '入金明細（日付範囲指定）', 180);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('2800', '入出金明細照会', '出金明細（日付範囲指定）', 190);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('2900', '入出金明細照会', '入出金明細（日付範囲指定）', 200);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('3400', '入出金明細照会', '入金明細（取引番号範囲指定）', 210);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('3500', '入出金明細照会', '出金明細（取引番号範囲指定）', 220);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('3600', '入出金明細照会', '入出金明細（取引番号範囲指定）', 230);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('3700', '入出金明細照会', '入金明細（日付・取引番号指定）', 240);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('3800', '入出金明細照会', '出金明細（日付・取引番号指定）', 250);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('3900', '入出金明細照会', '入出金明細（日付・取引番号指定）', 260);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('3100', '入出金明細照会', '入金明細ダウンロード', 270);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('3200', '入出金明細照会', '出金明細ダウンロード', 280);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('3300', '入出金明細照会', '入出金明細ダウンロード', 290);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('4100', '入出金明細照会', '入金明細ロングダウンロード', 300);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('4200', '入出金明細照会', '出金明細ロングダウンロード', 310);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('4300', '入出金明細照会', '入出金明細ロングダウンロード', 320);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('5100', '入出金明細照会', '入金明細CSV', 330);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('5200', '入出金明細照会', '出金明細CSV', 340);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('5300', '入出金明細照会', '入出金明細CSV', 350);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('4400', '入出金明細照会', '普通契約振込明細', 360);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('4700', '入出金明細照会', '保留中ファイルアクセス', 370);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('7100', '振込振替', '振込振替', 410);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('7600', '振込振替', '振込振替（指定日）', 420);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('8600', '振込振替', '振込振替（都度指定方式）', 430);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('7300', '振込振替', '振込振替照会', 440);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('7400', '通知預金', '通知入金', 510);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('7700', '通知預金', '通知入金（指定日）', 520);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('7500', '通知預金', '通知支払', 530);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('7800', '通知預金', '通知支払（指定日）', 540);
INSERT INTO M_Service_Code (Service_CD, Business_DIV, Service_Name, Display_SEQ) VALUES ('7900', '予約取消', '予約取消', 610);
