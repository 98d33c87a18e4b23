#!/usr/bin/env bash
# Builds the site, serves it with host/start and checks the three pages through it with curl.
cd "$(dirname "$0")/.." || exit 1
dotnet build src/Demo -v q -nologo || exit 1
setsid bash host/start > /dev/null 2>&1 &
trap 'kill -- -$!' EXIT
site=http://127.0.0.1:8080
ua="Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) HeadlessChrome/120.0.0.0 Safari/537.36"
passed=0
failed=0
check()
{
    if grep -q -- "$2" <<< "$3"
    then
        passed=$((passed + 1))
    else
        failed=$((failed + 1))
        echo "FAIL: $1 (no '$2')"
    fi
}
for i in $(seq 60)
do
    curl -sf -o /dev/null "$site/" && break
    sleep 1
done
for page in Default:rightpoptip TopTest:toppoptip ButtomTest:buttompoptip
do
    html=$(curl -s -A "$ua" "$site/${page%:*}.aspx")
    check "${page%:*} form" "id=\"ctl00_ContentPlaceHolder1_txtQQ\" onblur=\"this.className=&#39;inputblur&#39;\" onfocus=\"this.className=&#39;inputfoucs&#39;\"" "$html"
    check "${page%:*} tips" "RegularExpressionValidator2\" class=\"${page#*:}\"" "$html"
    check "${page%:*} tip script" "window.ValidatorUpdateDisplay = function" "$html"
done
field()
{
    grep -o "id=\"$1\" value=\"[^\"]*\"" <<< "$html" | cut -d'"' -f4
}
submit()
{
    html=$(curl -s -A "$ua" "$site/Default.aspx")
    curl -s -A "$ua" "$site/Default.aspx" --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" \
        --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)" \
        --data-urlencode "ctl00\$ContentPlaceHolder1\$txtName=$1" \
        --data-urlencode "ctl00\$ContentPlaceHolder1\$txtEmail=a.b@example.com" \
        --data-urlencode "ctl00\$ContentPlaceHolder1\$txtQQ=12345" \
        --data-urlencode "ctl00\$ContentPlaceHolder1\$btnSubmit=提交"
}
out=$(submit 张三)
check "valid submit" "alert('感谢您的测试！');" "$out"
check "valid submit" "location.href='/Default.aspx';" "$out"
check "submit past the client checks" "alert('非法提交！');" "$(submit '')"
echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
