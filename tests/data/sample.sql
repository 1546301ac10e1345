-- The hospital's data for trying the program: doctor1 in 内科/外科, order sets, drugs, dictionaries,
-- and patient P0001 (visit 1) with discharge drugs. Loading it replaces the data of these tables.
SET client_min_messages = warning;
TRUNCATE DEPT_DICT, USER_DEPT, GROUP_ORDER_MASTER, GROUP_ORDER_ITEMS, DRUG_BILLING_ATTR_DICT,
    DOSAGE_UNITS_DICT, ADMINISTRATION_DICT, PERFORM_FREQ_DICT, PRICE_LIST, CLINIC_VS_CHARGE, DRUG_DICT,
    DRUG_STOCK, DRUG_PRICE_LIST, OUTER_CODING_CONFIG, OUTER_GENERATION, PAT_MASTER_INDEX, PAT_VISIT,
    DRUG_INPATIENT_TAKEN;
DROP TABLE IF EXISTS CLINIC_ITEM_DICT, DIAGNOSIS_DICT;

INSERT INTO DEPT_DICT VALUES ('0101', '内科', 'NK'), ('0102', '外科', 'WK'),
    ('4301', '西药房', 'XYF'), ('4302', '中药房', 'ZYF');
INSERT INTO USER_DEPT VALUES ('doctor1', '0101', 1), ('doctor1', '0102', 0);

INSERT INTO DRUG_BILLING_ATTR_DICT VALUES (0, '正常'), (1, '自备药');
INSERT INTO DOSAGE_UNITS_DICT VALUES (1, 'mg', 'mg', 1), (2, 'g', 'mg', 1000), (3, 'ml', 'ml', 1),
    (4, '片', '片', 1), (5, '支', '支', 1);
INSERT INTO ADMINISTRATION_DICT VALUES (1, '口服', 'KF'), (2, '静脉滴注', 'JMDZ'), (3, '肌肉注射', 'JRZS'),
    (4, '皮下注射', 'PXZS');
INSERT INTO PERFORM_FREQ_DICT VALUES (1, 'qd', 1, 1, '日'), (2, 'bid', 2, 1, '日'), (3, 'tid', 3, 1, '日'),
    (4, 'qod', 1, 2, '日'), (5, 'qw', 1, 1, '周');

-- 药品：D006 没有价表（在套餐中显示为红色）
INSERT INTO DRUG_DICT VALUES
    ('D001', '硝苯地平缓释片', '10mg', 10, 'mg', 'XBDPHSP'),
    ('D002', '阿司匹林肠溶片', '100mg', 100, 'mg', 'ASPLCRP'),
    ('D003', '0.9%氯化钠注射液', '100ml', 100, 'ml', 'LHNZSY'),
    ('D004', '注射用头孢曲松钠', '1g', 1, 'g', 'ZSYTBQSN'),
    ('D005', '5%葡萄糖注射液', '250ml', 250, 'ml', 'PTTZSY'),
    ('D006', '氯化钾注射液', '10ml:1g', 1, 'g', 'LHJZSY'),
    ('D007', '盐酸二甲双胍片', '0.5g', 0.5, 'g', 'YSEJSGP'),
    ('D008', '阿莫西林胶囊', '0.25g', 0.25, 'g', 'AMXLJN'),
    ('D009', '苯磺酸氨氯地平片', '5mg', 5, 'mg', 'BHSALDPP'),
    ('D010', '奥美拉唑肠溶胶囊', '20mg', 20, 'mg', 'AMLZCRJN');
INSERT INTO DRUG_STOCK SELECT '4301', DRUG_CODE, DRUG_SPEC, 'F01', 500, 1 FROM DRUG_DICT;
INSERT INTO DRUG_PRICE_LIST SELECT DRUG_CODE, DRUG_SPEC || '*' || n, DRUG_SPEC, n, 'F01', '2020-01-01', NULL
    FROM DRUG_DICT, (VALUES (1), (10)) p(n);
INSERT INTO DRUG_PRICE_LIST VALUES ('D001', '10mg*30', '10mg', 30, 'F01', '2020-01-01', NULL);
INSERT INTO CLINIC_VS_CHARGE SELECT 'A', DRUG_CODE, 'A', DRUG_CODE FROM DRUG_DICT;
INSERT INTO PRICE_LIST SELECT 'A', DRUG_CODE, DRUG_NAME, DRUG_SPEC, 1.5, '2020-01-01', NULL
    FROM DRUG_DICT WHERE DRUG_CODE <> 'D006';

-- 非药品诊疗项目（拼音输入用）
CREATE TABLE CLINIC_ITEM_DICT (ITEM_CLASS VARCHAR(1), ITEM_CODE VARCHAR(20), ITEM_NAME VARCHAR(100),
    INPUT_CODE VARCHAR(20));
INSERT INTO CLINIC_ITEM_DICT VALUES ('E', 'E001', '换药', 'HY'), ('E', 'E002', '吸氧', 'XY'),
    ('D', 'D101', '胸部正位片', 'XBZWP'), ('C', 'C101', '血常规', 'XCG'), ('C', 'C102', '肝功能', 'GGN'),
    ('H', 'H101', '一级护理', 'YJHL'), ('H', 'H102', '二级护理', 'EJHL'), ('I', 'I101', '普食', 'PS'),
    ('I', 'I102', '流质', 'LZ'), ('Z', 'Z101', '测血压', 'CXY'), ('F', 'F101', '阑尾切除术', 'LWQCS'),
    ('G', 'G101', '全身麻醉', 'QSMZ');
INSERT INTO CLINIC_VS_CHARGE SELECT ITEM_CLASS, ITEM_CODE, ITEM_CLASS, ITEM_CODE FROM CLINIC_ITEM_DICT;
INSERT INTO PRICE_LIST SELECT ITEM_CLASS, ITEM_CODE, ITEM_NAME, NULL, 10, '2020-01-01', NULL FROM CLINIC_ITEM_DICT;

CREATE TABLE DIAGNOSIS_DICT (DIAGNOSIS_CODE VARCHAR(20), DIAGNOSIS_NAME VARCHAR(100), INPUT_CODE VARCHAR(20));
INSERT INTO DIAGNOSIS_DICT VALUES ('I10', '高血压', 'GXY'), ('J18.9', '肺炎', 'FY'),
    ('E11.9', '2型糖尿病', 'XTNB'), ('K35.9', '急性阑尾炎', 'JXLWY');

INSERT INTO OUTER_CODING_CONFIG VALUES ('Drug', 'DRUG'), ('CLTreat', 'CLTREAT'), ('CLExam', 'CLEXAM'),
    ('CLLab', 'CLLAB'), ('Nurse', 'NURSE'), ('Diet', 'DIET'), ('Clmis', 'CLMIS'), ('OPERC', 'OPERC'),
    ('Anes', 'ANES'), ('diag', 'DIAG');
INSERT INTO OUTER_GENERATION VALUES
    ('DRUG', 'DRUG_DICT', 'INPUT_CODE', 'DRUG_CODE', 'DRUG_NAME', 'DRUG_SPEC', NULL),
    ('DIAG', 'DIAGNOSIS_DICT', 'INPUT_CODE', 'DIAGNOSIS_CODE', 'DIAGNOSIS_NAME', NULL, NULL);
INSERT INTO OUTER_GENERATION SELECT f, 'CLINIC_ITEM_DICT', 'INPUT_CODE', 'ITEM_CODE', 'ITEM_NAME', NULL,
    'ITEM_CLASS=''' || c || '''' FROM (VALUES ('CLTREAT', 'E'), ('CLEXAM', 'D'), ('CLLAB', 'C'),
    ('NURSE', 'H'), ('DIET', 'I'), ('CLMIS', 'Z'), ('OPERC', 'F'), ('ANES', 'G')) v(f, c);

-- 套餐：1-1/1-2 为组合医嘱
INSERT INTO GROUP_ORDER_MASTER VALUES ('1', '高血压', '0101'), ('2', '肺炎', '0101'), ('3', '术后补液', '0102');
INSERT INTO GROUP_ORDER_ITEMS VALUES
    ('1', 1, 1, 1, 'A', '硝苯地平缓释片', 'D001', '10mg', 20, 'mg', '口服', 'bid', 2, 1, '日'),
    ('1', 2, 1, 1, 'A', '阿司匹林肠溶片', 'D002', '100mg', 100, 'mg', '口服', 'qd', 1, 1, '日'),
    ('1', 3, 1, 1, 'H', '二级护理', 'H102', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    ('2', 1, 1, 1, 'A', '0.9%氯化钠注射液', 'D003', '100ml', 100, 'ml', '静脉滴注', 'bid', 2, 1, '日'),
    ('2', 1, 2, 1, 'A', '注射用头孢曲松钠', 'D004', '1g', 2, 'g', '静脉滴注', 'bid', 2, 1, '日'),
    ('2', 2, 1, 0, 'C', '血常规', 'C101', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    ('3', 1, 1, 1, 'A', '5%葡萄糖注射液', 'D005', '250ml', 250, 'ml', '静脉滴注', 'qd', 1, 1, '日'),
    ('3', 1, 2, 1, 'A', '氯化钾注射液', 'D006', '10ml:1g', 0.75, 'g', '静脉滴注', 'qd', 1, 1, '日'),
    ('3', 2, 1, 0, 'E', '换药', 'E001', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL);

-- 病人与出院带药（REMARK '9' 为未打印的新开药品）
INSERT INTO PAT_MASTER_INDEX VALUES ('P0001', 'Z0001', '王建国', '男', '1958-05-12');
INSERT INTO PAT_VISIT VALUES ('P0001', 1, '0101', '12', '2026-11-20 09:30');
INSERT INTO DRUG_INPATIENT_TAKEN VALUES
    ('P0001', 1, 1, 'D001', '硝苯地平缓释片', '10mg*30', 2, '盒', 20, 'mg', '口服', 'bid', '4301', NULL),
    ('P0001', 1, 2, 'D002', '阿司匹林肠溶片', '100mg*10', 3, '盒', 100, 'mg', '口服', 'qd', '4301', NULL),
    ('P0001', 1, 3, 'D007', '盐酸二甲双胍片', '0.5g*10', 6, '盒', 0.5, 'g', '口服', 'tid', '4301', NULL),
    ('P0001', 1, 4, 'D009', '苯磺酸氨氯地平片', '5mg*10', 3, '盒', 5, 'mg', '口服', 'qd', '4301', NULL),
    ('P0001', 1, 5, 'D008', '阿莫西林胶囊', '0.25g*10', 4, '盒', 0.5, 'g', '口服', 'tid', '4301', '9'),
    ('P0001', 1, 6, 'D010', '奥美拉唑肠溶胶囊', '20mg*10', 2, '盒', 20, 'mg', '口服', 'qd', '4301', '9'),
    ('P0001', 1, 7, 'D005', '5%葡萄糖注射液', '250ml*1', 2, '瓶', 250, 'ml', '静脉滴注', 'qd', '4301', '9');
