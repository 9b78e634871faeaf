-- Sample rows standing in for the POS system's registers and menu rights.
INSERT INTO POS_KEYMAXAMT VALUES ('001', 5000), ('002', 3000), ('003', 1000);
INSERT INTO POS_ECRDAT VALUES ('001', 'A1', '1F', 'Door', 'V1', 'Ven1', 'S1', 'Sub1'), ('002', 'A2', '2F', 'Food', 'V2', 'Ven2', 'S2', 'Sub2');
INSERT INTO USERMENU VALUES ('admin', 'ECR_PosKeyMaxAmt');
