-- User-defined detail fields of documents (ObredexComponents.userDetayTan): the fields of each module (Enums.Moduller: 3 invoices)
-- and their values for one document (DDREFNO) and sub-key (DDKOD, '' for the document itself).
CREATE TABLE DETAYTAN (
    DTMODUL INT NOT NULL,
    DTSIRA INT NOT NULL,
    DTBASLIK NVARCHAR(50) NOT NULL DEFAULT '',
    PRIMARY KEY (DTMODUL, DTSIRA)
)

CREATE TABLE DETAYDEGER (
    DDMODUL INT NOT NULL,
    DDREFNO INT NOT NULL,
    DDKOD NVARCHAR(50) NOT NULL DEFAULT '',
    DDSIRA INT NOT NULL,
    DDDEGER NVARCHAR(250) NOT NULL DEFAULT '',
    PRIMARY KEY (DDMODUL, DDREFNO, DDKOD, DDSIRA)
)

INSERT INTO DETAYTAN (DTMODUL, DTSIRA, DTBASLIK) VALUES (3, 1, 'Sipariş No'), (3, 2, 'Teslim Alan'), (3, 3, 'Araç Plakası')
