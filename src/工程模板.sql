-- 模板工程文件（工程模板.yqp）的表结构，构建时由 sqlite3 生成。
-- 列的次序、类型和长度按程序读取它们的方式：名称截到 20 字（单元名称 40 字），
-- 分摊用及三个“打印…”为布尔值；除建筑表外，最后一列都是自动编号的 ID。

CREATE TABLE 建筑表 (
    建筑名称 VARCHAR(20) PRIMARY KEY,
    栋数 INTEGER,
    栋建筑面积 DOUBLE,
    栋套内净面积 DOUBLE,
    栋分摊面积 DOUBLE,
    栋分摊率 DOUBLE
);

CREATE TABLE 分区表 (
    建筑名称 VARCHAR(20),
    分区名称 VARCHAR(20),
    区数 INTEGER,
    分摊用 BIT,
    容积率属性 VARCHAR(20),
    区建筑面积 DOUBLE,
    区套内净面积 DOUBLE,
    区套内面积 DOUBLE,
    区分摊面积 DOUBLE,
    区分摊率 DOUBLE,
    ID INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE 楼层表 (
    建筑名称 VARCHAR(20),
    分区名称 VARCHAR(20),
    楼层名称 VARCHAR(20),
    层数 INTEGER,
    分摊用 BIT,
    层建筑面积 DOUBLE,
    层套内净面积 DOUBLE,
    层套内面积 DOUBLE,
    层分摊面积 DOUBLE,
    层分摊率 DOUBLE,
    ID INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE 单元表 (
    建筑名称 VARCHAR(20),
    分区名称 VARCHAR(20),
    楼层名称 VARCHAR(20),
    单元名称 VARCHAR(40),
    单元数 INTEGER,
    面积 DOUBLE,
    分摊用 BIT,
    栋分摊后面积 DOUBLE,
    区分摊后面积 DOUBLE,
    层分摊后面积 DOUBLE,
    ID INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE 封面资料表 (
    工程编号 VARCHAR(20),
    工程名称 VARCHAR(50),
    建设单位 VARCHAR(50),
    编制单位 VARCHAR(50),
    编制人 VARCHAR(20),
    校对人 VARCHAR(20),
    审核人 VARCHAR(20),
    打印编制人 BIT,
    打印校对人 BIT,
    打印审核人 BIT,
    打印日期 VARCHAR(20),
    ID INTEGER PRIMARY KEY AUTOINCREMENT
);

INSERT INTO 封面资料表 (工程编号, 工程名称, 建设单位, 编制单位, 编制人, 校对人, 审核人, 打印编制人, 打印校对人, 打印审核人, 打印日期)
VALUES ('', '', '', '', '', '', '', 0, 0, 0, '');
