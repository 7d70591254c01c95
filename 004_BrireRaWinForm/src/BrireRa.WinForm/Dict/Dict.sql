-- 字典表与字典项表（DictEo / DictEntryEo）
CREATE TABLE IF NOT EXISTS DICT (
    id varchar(60) NOT NULL PRIMARY KEY,
    dict_name varchar(20),
    dict_cn_name varchar(20),
    dict_entry_count int
);

CREATE TABLE IF NOT EXISTS DICT_ENTRY (
    id varchar(60) NOT NULL PRIMARY KEY,
    dict_id varchar(60),
    entry_name varchar(20),
    entry_cn_name varchar(20),
    entry_value int
);
