SRC = $(wildcard src/*.cs)

src/bin/PaymentGateway.dll: $(SRC)
	mkdir -p src/bin
	mcs -t:library -out:$@ -r:System.Web -r:System.Data -r:System.Configuration -r:System.Xml $(SRC)

test: src/bin/PaymentGateway.dll
	bash tests/backofficeresult.sh

run: src/bin/PaymentGateway.dll
	python3 stubs/sqlserver.py PGResponse.txt & \
	fastcgi-mono-server4 /applications=/:src /socket=tcp:127.0.0.1:9000 & \
	nginx -p . -c nginx.conf

.PHONY: test run
