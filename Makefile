# make：编译 stubs/ 并在没有数据库时建库；make run：在 http://127.0.0.1:8080/ 上运行；make test：运行测试
SITE = src
DB = $(SITE)/App_Data/TuanStu.db

all: $(SITE)/Bin/SqlServerStandIn.dll $(DB)

$(SITE)/Bin/SqlServerStandIn.dll: stubs/SqlServerStandIn.cs
	mkdir -p $(SITE)/Bin
	mcs -target:library -r:System.Data -r:Mono.Data.Sqlite -out:$@ $<

$(DB):
	mkdir -p $(SITE)/App_Data
	cat db/schema.sql db/sample.sql | sqlite3 $@

run: all
	fastcgi-mono-server4 --applications=/:$(CURDIR)/$(SITE) --socket=tcp:127.0.0.1:9000 & \
	trap "kill $$!" EXIT; nginx -p $(CURDIR)/ -c nginx.conf

test: all
	dotnet test tests

.PHONY: all run test
