-- The invoice form's customer accounting details (FrmFatura.CariMuhasebeBilgiGetir): one row per customer, module
-- (Enums.Moduller) and subject (FrmFatura.CariMuhasebeBilgi: 1 payment days, 2 payment method, 3 delivery method TESLIMATTIP.TESNO).

CREATE TABLE CARMUHBILGI (
    CMBCARKOD NVARCHAR(50) NOT NULL,
    CMBMODUL INT DEFAULT 0,
    CMBKONU INT DEFAULT 0,
    CMBDEGER NVARCHAR(250) DEFAULT ''
)

INSERT INTO CARMUHBILGI (CMBCARKOD, CMBMODUL, CMBKONU, CMBDEGER) VALUES
 ('120.001', 2, 1, '45'), ('120.001', 2, 2, 'Havale'), ('120.001', 2, 3, '1'),
 ('120.002', 2, 1, '15'), ('120.002', 2, 2, 'Nakit'), ('120.002', 2, 3, '2')
