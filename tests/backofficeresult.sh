# Starts the page as make run does, posts responses and checks the page and the table file
cd "$(dirname "$0")/.."
rm -f PGResponse.txt
set -m
make run > run.log 2>&1 &
trap "kill -- -$!" EXIT
pass=0 fail=0

post()
{
    curl -s --retry 60 --retry-connrefused --retry-delay 1 --data-urlencode "XML=$1" http://127.0.0.1:8080/backofficeresult.aspx
}

check()
{
    if [[ $2 == $3 ]]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $1"; fi
}

check response "$(post '<PGResponse RefrenceNo="R1" ClientCode="C1"/>')" '*Transaction completed successfully*'
check quote "$(post "<PGResponse RefrenceNo=\"O'Neil\" ClientCode=\"C2\"/>")" '*Transaction completed successfully*'
check rows "$(cat PGResponse.txt)" "$(printf "R1\tC1\nO'Neil\tC2")"
check empty "$(post '')" '*Root element is missing.*'
echo "$pass passed, $fail failed"
[ $fail = 0 ]
