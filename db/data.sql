-- The rows the screen needs, and sample data.
-- Sign-in is not part of this program: this live block stands in for it. Open the screen with
-- ZZLiveBlock=DEMO to work as the sample user ADMIN.
INSERT INTO ZXLIVETB VALUES ('DEMO', 'ADMIN', 'EN');

INSERT INTO ZXDOCTB VALUES ('UID02116A', 'ADMIN', 'ACCESS'), ('UID02116A', 'ADMIN', 'ADDNEW'), ('UID02116A', 'ADMIN', 'UPDATE'),
  ('UID02116A', 'ADMIN', 'DELETE'), ('UID02116A', 'ADMIN', 'SECURITY_CODE');
INSERT INTO ZXDAUTB VALUES ('ADMIN', 'PORTBLM', 'HQ', '', '', '', '', '', 90);

INSERT INTO ZXSETTB VALUES ('', 'ZZOrderByAsc', 'YES'), ('', 'ZZLOOKUP_ANY_COLUMN', 'YES');
INSERT INTO ZXDEFTB VALUES ('UID02116A', 'CTRY_CODE', 'JP');

INSERT INTO ZXCAPTB VALUES
  ('UID02116A', 'lbl_PORT_CODE', 'Port code'), ('UID02116A', 'lbl_PORT_NAME01', 'Port name'),
  ('UID02116A', 'lbl_PORT_ADR01', 'Address 1'), ('UID02116A', 'lbl_PORT_ADR02', 'Address 2'),
  ('UID02116A', 'lbl_PORT_ADR03', 'Address 3'), ('UID02116A', 'lbl_PORT_ADR04', 'Address 4'),
  ('UID02116A', 'lbl_CTRY_CODE', 'Country'), ('UID02116A', 'lbl_FORW_CODE', 'Forwarder'),
  ('UID02116A', 'lbl_ZZLOOKUP_ANY_COLUMN', 'Any column'),
  ('UID02116A', 'lbl_USECURITY_CODE1', 'Security code 1'), ('UID02116A', 'lbl_USECURITY_CODE2', 'Security code 2'),
  ('UID02116A', 'lbl_USECURITY_CODE3', 'Security code 3'), ('UID02116A', 'lbl_USECURITY_CODE4', 'Security code 4'),
  ('UID02116A', 'lbl_USECURITY_CODE5', 'Security code 5'), ('UID02116A', 'lbl_USECURITY_CODE6', 'Security code 6'),
  ('UID02116A', 'lbl_USECURITY_RIGHT', 'Security right'), ('UID02116A', 'lbl_USTAGE_CODE', 'Stage'),
  ('UID02116A', 'lbl_UZADD_DATE', 'Added'), ('UID02116A', 'lbl_UZADD_USER', 'Added by'),
  ('UID02116A', 'lbl_UZCHG_DATE', 'Changed'), ('UID02116A', 'lbl_UZCHG_USER', 'Changed by'),
  ('UID02116A', 'lbl_XUID_CODE', 'Screen'), ('UID02116A', 'lbl_UXDIR_CODE', 'Folder'),
  ('UID02116A', 'btn_FIRST', 'First'), ('UID02116A', 'btn_PREV', 'Previous'), ('UID02116A', 'btn_NEXT', 'Next'),
  ('UID02116A', 'btn_LAST', 'Last'), ('UID02116A', 'btn_NEW', 'New'), ('UID02116A', 'btn_EDIT', 'Edit'),
  ('UID02116A', 'btn_DELETE', 'Delete'), ('UID02116A', 'btn_SAVE', 'Save'), ('UID02116A', 'btn_CANCEL', 'Cancel');

INSERT INTO ZXBTNTB VALUES
  ('BASIC', 'TOOL', 'FIRST', 'btn_FIRST', 'RETRIEVE:FIRST', 'VIEW', 'VIEW', '', 1),
  ('BASIC', 'TOOL', 'PREV', 'btn_PREV', 'RETRIEVE:PREV', 'VIEW', 'VIEW', '', 2),
  ('BASIC', 'TOOL', 'NEXT', 'btn_NEXT', 'RETRIEVE:NEXT', 'VIEW', 'VIEW', '', 3),
  ('BASIC', 'TOOL', 'LAST', 'btn_LAST', 'RETRIEVE:LAST', 'VIEW', 'VIEW', '', 4),
  ('BASIC', 'TOOL', 'NEW', 'btn_NEW', 'DEFAULT', 'ADDNEW', 'VIEW', '', 5),
  ('BASIC', 'TOOL', 'EDIT', 'btn_EDIT', 'RETRIEVE', 'UPDATE', 'VIEW', 'Verified', 6),
  ('BASIC', 'TOOL', 'DELETE', 'btn_DELETE', 'DELETE', 'VIEW', 'VIEW', 'Verified', 7),
  ('BASIC', 'TOOL', 'SAVE_ADDNEW', 'btn_SAVE', 'ADDNEW', 'VIEW', 'ADDNEW', '', 8),
  ('BASIC', 'TOOL', 'SAVE_UPDATE', 'btn_SAVE', 'UPDATE', 'VIEW', 'UPDATE', '', 9),
  ('BASIC', 'TOOL', 'CANCEL', 'btn_CANCEL', 'RETRIEVE:CANCEL', 'VIEW', 'ADDNEW,UPDATE', '', 10);

INSERT INTO ZXUSQLTB VALUES
  ('QID02116A', 1, 'PORTBLM', 'PORT_CODE'), ('QID02116A', 2, 'PORTBLM', 'PORT_NAME01'), ('QID02116A', 3, 'PORTBLM', 'PORT_ADR01'),
  ('QID02116A', 4, 'PORTBLM', 'PORT_ADR02'), ('QID02116A', 5, 'PORTBLM', 'PORT_ADR03'), ('QID02116A', 6, 'PORTBLM', 'PORT_ADR04'),
  ('QID02116A', 7, 'PORTBLM', 'CTRY_CODE'), ('QID02116A', 8, 'PORTBLM', 'FORW_CODE'),
  ('QDD02116A', 1, 'PORTBLM', 'PORT_CODE'), ('QDD02116A', 2, 'PORTBLM', 'PORT_NAME01'),
  ('CTRY_CODE', 1, 'CTRYTBM', 'CTRY_CODE'), ('CTRY_CODE', 2, 'CTRYTBM', 'CTRY_NAME01'),
  ('FORW_CODE', 1, 'FORWTBM', 'FORW_CODE'), ('FORW_CODE', 2, 'FORWTBM', 'FORW_NAME01');

INSERT INTO CTRYTBM VALUES ('JP', 'Japan'), ('TH', 'Thailand'), ('SG', 'Singapore'), ('US', 'United States');
INSERT INTO FORWTBM VALUES ('NEX', 'Nippon Express'), ('KWE', 'Kintetsu World Express'), ('DHL', 'DHL Global Forwarding');

INSERT INTO PORTBLM (PORT_CODE, PORT_NAME01, PORT_ADR01, CTRY_CODE, FORW_CODE, ZADD_DATE, ZADD_USER, ZSECURITY_CODE1, ZSECURITY_RIGHT) VALUES
  ('JPNGO', 'Nagoya', 'Minato-ku, Nagoya', 'JP', 'NEX', '2026-01-05 09:00:00', 'ADMIN', 'HQ', 50),
  ('JPOSA', 'Osaka', 'Minato-ku, Osaka', 'JP', 'NEX', '2026-01-05 09:00:00', 'ADMIN', 'HQ', 50),
  ('JPTYO', 'Tokyo', 'Koto-ku, Tokyo', 'JP', 'KWE', '2026-01-05 09:00:00', 'ADMIN', 'HQ', 50),
  ('JPYOK', 'Yokohama', 'Naka-ku, Yokohama', 'JP', 'KWE', '2026-01-05 09:00:00', 'ADMIN', 'HQ', 50),
  ('SGSIN', 'Singapore', 'Pasir Panjang', 'SG', 'DHL', '2026-01-05 09:00:00', 'ADMIN', 'HQ', 50),
  ('THBKK', 'Bangkok', 'Khlong Toei', 'TH', 'DHL', '2026-01-05 09:00:00', 'ADMIN', 'HQ', 50),
  ('THLCH', 'Laem Chabang', 'Si Racha, Chon Buri', 'TH', 'DHL', '2026-01-05 09:00:00', 'ADMIN', 'HQ', 50),
  ('USLAX', 'Los Angeles', 'San Pedro, CA', 'US', 'DHL', '2026-01-05 09:00:00', 'ADMIN', 'HQ', 50);
