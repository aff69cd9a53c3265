#!/usr/bin/env bash
# Starts the built host on a new database and checks the seven operations over HTTP.
root=$(cd "$(dirname "$0")/.." && pwd)
tmp=$(mktemp -d) && cd "$tmp" || exit 1
sqlite3 Pos.db ".read $root/src/PosService/Pos.sql" "INSERT INTO Role VALUES (1,'Staff'),(2,'Admin');
INSERT INTO [User] VALUES ('anna','pw',1,5),('bob','pw',2,6); INSERT INTO Category VALUES (1,'Tea');
INSERT INTO Card VALUES (1,0),(2,1); INSERT INTO CardTurn VALUES ('T1',100,1),('T2',50,2);
INSERT INTO Product VALUES (1,'Tea',10,2.5,1,5,1),(2,'Pie',0,3,1,5,1),(3,'Jam',4,4,1,5,0),(4,'Bun',3,1,1,6,1);"
url=http://localhost:8091
mono "$root/stubs/bin/Debug/PosHost.exe" $url/ & host=$!
trap 'kill $host; rm -rf "$tmp"' EXIT
for i in $(seq 30); do curl -sf $url/GetCategory/1 >/dev/null && break; sleep 1; done
pass=0 fail=0
t() { if [ "$1" = "$2" ]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: got '$1', want '$2'"; fi; }
g() { curl -sf $url/$1; }
t "$(g CheckLogin/anna/pw)" 5
t "$(g CheckLogin/anna/x)" -1
t "$(g CheckLogin/bob/pw)" -1
t "$(g GetAllProduct/5)" '[{"categoryID":1,"number":10,"price":2.5,"productID":1,"productName":"Tea"}]'
t "$(g GetCategory/1)" '"Tea"'
t "$(g GetCategory/9)" '"NoCate"'
t "$(g GetKitchenID/bob)" 6
t "$(g CheckMoney/T1/30)" 70
t "$(g CheckMoney/T1/130)" -100
t "$(g CheckMoney/T2/10)" -1
t "$(g CheckMoney/T9/10)" -1
t "$(g AddTransaction/T9/30/5)" -1
t "$(g AddTransaction/T1/30/5)" 1
t "$(sqlite3 Pos.db 'SELECT * FROM [Transaction]; SELECT Money FROM CardTurn')" "1|$(date +%F) 00:00:00|30|T1|5|3
70
50"
t "$(g AddTransactionDetail/1/1/2/2.5 && echo 200)" 200
t "$(sqlite3 Pos.db 'SELECT * FROM TransactionDetail; SELECT Number FROM Product')" "1|1|2|5
8
0
4
3"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
