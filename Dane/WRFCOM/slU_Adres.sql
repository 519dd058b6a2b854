-- The address database slU_Adres.sqlite (setting BazaAdresowa, else DANE) that 030's
-- SzukajAdresowPocztowych searches and BazaAdresow fills from the dictionary package: the streets
-- table S_ADRES_ULIC, its staging table S_ADRES_ULIC_A (same columns, same order) and the loaded
-- versions in SLU_WERSJA. Two streets loaded with version 1.0.0.1.
CREATE TABLE S_ADRES_ULIC (ID INT, KOD_POCZTOWY VARCHAR(6), MIEJSCOWOSC VARCHAR(56), ULICA VARCHAR(65));
CREATE TABLE S_ADRES_ULIC_A (ID INT, KOD_POCZTOWY VARCHAR(6), MIEJSCOWOSC VARCHAR(56), ULICA VARCHAR(65));
CREATE TABLE SLU_WERSJA (NAZWA VARCHAR(50), WERSJA VARCHAR(20), DATA_AKT DATETIME);
INSERT INTO S_ADRES_ULIC VALUES (1, '00-001', 'WARSZAWA', 'MARSZAŁKOWSKA'), (2, '30-001', 'KRAKÓW', 'FLORIAŃSKA');
INSERT INTO SLU_WERSJA VALUES ('slU_AdresUlic', '1.0.0.1', '2026-01-01 00:00:00');
