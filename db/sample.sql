-- 示例数据：两个店主各有一个店铺；wang 是下单的学生
INSERT INTO Users (UserId, UserName, Password) VALUES (1, 'zhang', 'zhang123'), (2, 'li', 'li123'), (3, 'wang', 'wang123');
INSERT INTO ShopTypes (ShopTypeId, Name, FlagName) VALUES (1, '餐饮', 'food');
INSERT INTO ItemTypes (TypeId, Name, Belongs) VALUES (1, '盖饭', 'food'), (2, '饮料', 'food');
INSERT INTO Shops (ShopId, BossId, Name, ShopTypeId, Notice) VALUES (1, 1, '张记快餐', 1, '本店今日营业'), (2, 2, '李家奶茶', 1, '新店开张');

-- 今天的订单落在截止时间 12:00 的两边；更早的订单已送达
INSERT INTO Orders (UserId, ShopId, OrderTime, ReceiverName, ShipAddr1, TotalPrice, Status, Phone) VALUES
    (3, 1, datetime('now', 'localtime', 'start of day', '+9 hours'), '王小明', '东区 3 号楼 201', 15, 0, '13800000001'),
    (3, 1, datetime('now', 'localtime', 'start of day', '+10 hours'), '王小红', '东区 5 号楼 101', 22.5, 0, '13800000002'),
    (3, 1, datetime('now', 'localtime', 'start of day', '+13 hours'), '王小刚', '西区 1 号楼 305', 18, 0, '13800000003'),
    (3, 1, datetime('now', 'localtime', 'start of day', '+19 hours'), '王小丽', '西区 2 号楼 402', 30, 0, '13800000004'),
    (3, 1, datetime('now', 'localtime', 'start of day', '+8 hours'), '王小华', '南区 7 号楼 110', 12, 2, '13800000005'),
    (3, 1, datetime('now', 'localtime', 'start of day', '-1 days', '+9 hours'), '王一', '东区 3 号楼 201', 10, 3, '13800000006'),
    (3, 1, datetime('now', 'localtime', 'start of day', '-1 days', '+10 hours'), '王二', '东区 3 号楼 202', 11, 3, '13800000007'),
    (3, 1, datetime('now', 'localtime', 'start of day', '-2 days', '+9 hours'), '王三', '东区 3 号楼 203', 12, 3, '13800000008'),
    (3, 1, datetime('now', 'localtime', 'start of day', '-2 days', '+10 hours'), '王四', '东区 3 号楼 204', 13, 3, '13800000009'),
    (3, 1, datetime('now', 'localtime', 'start of day', '-3 days', '+9 hours'), '王五', '东区 3 号楼 205', 14, 3, '13800000010'),
    (3, 1, datetime('now', 'localtime', 'start of day', '-3 days', '+10 hours'), '王六', '东区 3 号楼 206', 15, 3, '13800000011'),
    (3, 1, datetime('now', 'localtime', 'start of day', '-4 days', '+9 hours'), '王七', '东区 3 号楼 207', 16, 3, '13800000012'),
    (3, 2, datetime('now', 'localtime', 'start of day', '+9 hours'), '王八', '北区 9 号楼 909', 9, 0, '13800000013');

-- 第一家店的商品多于一页（每页 10 个）；第二家店一个商品
INSERT INTO Items (ShopId, ListPrice, UnitPrice, Supplier, Status, Name, TypeId, Belongs, Hot) VALUES
    (1, 15, 12, 1, 1, '宫保鸡丁饭', 1, 'food', 0), (1, 15, 12, 2, 1, '鱼香肉丝饭', 1, 'food', 0),
    (1, 18, 15, 3, 1, '红烧牛肉饭', 1, 'food', 1), (1, 13, 10, 4, 1, '麻婆豆腐饭', 1, 'food', 0),
    (1, 16, 14, 5, 1, '回锅肉饭', 1, 'food', 0), (1, 14, 12, 6, 1, '青椒肉丝饭', 1, 'food', 0),
    (1, 12, 10, 7, 1, '番茄鸡蛋饭', 1, 'food', 0), (1, 20, 17, 8, 1, '土豆牛腩饭', 1, 'food', 0),
    (1, 16, 13, 9, 1, '咖喱鸡饭', 1, 'food', 0), (1, 22, 18, 10, 1, '黑椒牛柳饭', 1, 'food', 0),
    (1, 17, 15, 11, 1, '梅菜扣肉饭', 1, 'food', 0), (1, 6, 5, 12, 1, '柠檬茶', 2, 'food', 0),
    (2, 10, 8, 1, 1, '珍珠奶茶', 2, 'food', 1);

-- 广告：Priority 1 为店铺广告，5 以上为首页广告，10 为顶级广告
INSERT INTO Advertisements (ShopId, ShopName, ShopTypeId, Detail, Priority, StartDatetime, EndDatetime, Enabled) VALUES
    (1, '张记快餐', 1, '满 20 元减 5 元', 1, datetime('now', 'localtime'), datetime('now', 'localtime', '+30 days'), 1),
    (1, '张记快餐', 1, '红烧牛肉饭上首页', 5, datetime('now', 'localtime'), datetime('now', 'localtime', '+30 days'), 1),
    (1, '张记快餐', 1, '开业大酬宾', 10, datetime('now', 'localtime'), datetime('now', 'localtime', '+30 days'), 1),
    (2, '李家奶茶', 1, '第二杯半价', 1, datetime('now', 'localtime'), datetime('now', 'localtime', '+30 days'), 1);
